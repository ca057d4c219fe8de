/*
 * Stand-in for msi.dll, the Windows Installer library, which these machines lack.
 * Its product table is the plain text file named by the environment variable
 * MSI_STANDIN_PRODUCTS, one installed product a line:
 *   product code|InstalledProductName|InstallLocation|VersionString
 * With the variable unset (or the file missing) it answers as a Windows Installer with no
 * products installed. A property the line lacks is an unknown property. A reinstall of a
 * listed product succeeds and is recorded as the line "MsiReinstallProduct <code> <mode>"
 * on standard error. Built as libmsi.so beside UninstallAction.exe (035_UninstallAction's
 * project runs gcc after its build); Mono maps "msi.dll" to it through the <dllmap> in
 * UninstallAction.exe.config.
 * Strings are UTF-8 char* (Mono's default marshalling of string and StringBuilder).
 */

#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_SUCCESS 0
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_UNKNOWN_PRODUCT 1605
#define ERROR_UNKNOWN_PROPERTY 1608

static const char* s_properties[] = { "InstalledProductName", "InstallLocation", "VersionString" };

/* Reads the table line of the product with the given index (iIndex >= 0) or code into
   szLine and splits it at '|' into apFields; returns the number of fields, 0 if none. */
static int FindProduct(int iIndex, const char* szProduct, char* szLine, int cchLine, char** apFields)
{
	const char* szTable = getenv("MSI_STANDIN_PRODUCTS");
	FILE* file = szTable ? fopen(szTable, "r") : NULL;
	int iFields = 0;
	if (!file)
		return 0;
	while (!iFields && fgets(szLine, cchLine, file))
	{
		char* p = szLine;
		szLine[strcspn(szLine, "\r\n")] = '\0';
		if (!*szLine)
			continue;
		for (iFields = 1, apFields[0] = p; iFields < 4 && (p = strchr(p, '|')); iFields++)
		{
			*p++ = '\0';
			apFields[iFields] = p;
		}
		if (szProduct ? strcmp(apFields[0], szProduct) != 0 : iIndex-- != 0)
			iFields = 0;
	}
	fclose(file);
	return iFields;
}

/* Enumerates the installed products: the lines of the table. */
int MsiEnumProducts(int iProductIndex, char* lpProductBuf)
{
	char szLine[4096];
	char* apFields[4];
	if (lpProductBuf)
		lpProductBuf[0] = '\0';
	if (!FindProduct(iProductIndex, NULL, szLine, sizeof szLine, apFields))
		return ERROR_NO_MORE_ITEMS;
	if (lpProductBuf)
		snprintf(lpProductBuf, 39, "%s", apFields[0]);
	return ERROR_SUCCESS;
}

/* Reads a property of an installed product from its line of the table. */
int MsiGetProductInfo(const char* szProduct, const char* szProperty, char* lpValueBuf, int* pcchValueBuf)
{
	char szLine[4096];
	char* apFields[4];
	int iFields = FindProduct(-1, szProduct, szLine, sizeof szLine, apFields);
	int i = 0, iResult = ERROR_SUCCESS;
	const char* szValue = "";
	while (i < 3 && (!szProperty || strcmp(szProperty, s_properties[i]) != 0))
		i++;
	if (!iFields)
		iResult = ERROR_UNKNOWN_PRODUCT;
	else if (i + 1 >= iFields)
		iResult = ERROR_UNKNOWN_PROPERTY;
	else
		szValue = apFields[i + 1];
	if (lpValueBuf && pcchValueBuf && *pcchValueBuf > 0)
	{
		snprintf(lpValueBuf, *pcchValueBuf, "%s", szValue);
		if (strlen(szValue) >= (size_t)*pcchValueBuf)
			iResult = ERROR_MORE_DATA;
	}
	if (pcchValueBuf)
		*pcchValueBuf = (int)strlen(szValue);
	return iResult;
}

/* Repairs an installed product: a listed product succeeds and the call is recorded on standard error. */
unsigned int MsiReinstallProduct(const char* szProduct, int dwReinstallMode)
{
	char szLine[4096];
	char* apFields[4];
	if (!szProduct || !FindProduct(-1, szProduct, szLine, sizeof szLine, apFields))
		return ERROR_UNKNOWN_PRODUCT;
	fprintf(stderr, "MsiReinstallProduct %s %d\n", szProduct, dwReinstallMode);
	fflush(stderr);
	return ERROR_SUCCESS;
}
