/*
 * Stand-in for msi.dll, the Windows Installer library, which these machines lack.
 * It answers as a Windows Installer with no products installed: the product list is
 * empty and every product code is unknown. Built as libmsi.so beside UninstallAction.exe
 * (035_UninstallAction's project runs gcc after its build); Mono maps "msi.dll" to it
 * through the <dllmap> in UninstallAction.exe.config.
 * Strings are UTF-8 char* (Mono's default marshalling of string and StringBuilder).
 */

#define ERROR_NO_MORE_ITEMS 259
#define ERROR_UNKNOWN_PRODUCT 1605

/* Enumerates the installed products: there are none. */
int MsiEnumProducts(int iProductIndex, char* lpProductBuf)
{
	(void)iProductIndex;
	if (lpProductBuf)
		lpProductBuf[0] = '\0';
	return ERROR_NO_MORE_ITEMS;
}

/* Reads a property of an installed product: no product is known. */
int MsiGetProductInfo(const char* szProduct, const char* szProperty, char* lpValueBuf, int* pcchValueBuf)
{
	(void)szProduct;
	(void)szProperty;
	if (lpValueBuf && pcchValueBuf && *pcchValueBuf > 0)
		lpValueBuf[0] = '\0';
	if (pcchValueBuf)
		*pcchValueBuf = 0;
	return ERROR_UNKNOWN_PRODUCT;
}

/* Repairs an installed product: no product is known. */
unsigned int MsiReinstallProduct(const char* szProduct, int dwReinstallMode)
{
	(void)szProduct;
	(void)dwReinstallMode;
	return ERROR_UNKNOWN_PRODUCT;
}
