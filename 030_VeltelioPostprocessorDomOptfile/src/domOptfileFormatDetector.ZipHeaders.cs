/*
 * Works out the container format of an option file from its bytes, reopening the file on each
 * call. A central-directory path found in the raw data, or a GZip file, gives Pmoptz1. A file that
 * opens as a ZIP archive becomes Pmoptz2 or Pmoptz3, plain or encrypted, according to how its
 * first entry is stored. GetPmoptzFormat is the entry point. defineFormatByCentralDirectoriesPath
 * relies on FindFileCentralDirectory, which scans the first 10 MiB using compareCentralDirecory.
 * GetPmoptz3FormatVersion repeats the detection and, for Pmoptz3 archives, passes the main.xml
 * entry to a version reader for the final answer.
 */
using Veltelio.Postprocessor.Utilities;
using Ionic.Zip;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public static class domOptfileFormatDetector
    {
        //-------------------------------------------------------------------------------
        public static ePmoptzFormat GetPmoptzFormat(string filePath)
        {
            // A missing path gives Undefined before anything is opened, so absent files cause no
            // exception here.
            if (!File.Exists(filePath))
            {
                return ePmoptzFormat.Undefined;
            }

            // This is computed first but can be replaced later. The GZip check returns Pmoptz1
            // outright, and a file that opens as a ZIP archive replaces this value with its
            // archive classification.
            ePmoptzFormat format = defineFormatByCentralDirectoriesPath(filePath);

            if(GZip.IsGZip(filePath))
            {
                format = ePmoptzFormat.Pmoptz1;
                return format;
            }

            int signature = 0x504b;

            BinaryReader binaryReader = new BinaryReader(File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

            // The two bytes are read as a big-endian value, so bytes 0x50 then 0x4B give 0x504b. A
            // file shorter than two bytes gives -1, which never matches the signature.
            int readChar = binaryReader.BaseStream.Length >= 2 ? (binaryReader.ReadByte() << 8) | binaryReader.ReadByte() : -1;
            binaryReader.Close();

            if (readChar != signature)
            {
                // Without the expected prefix, only the central-directory match can still make the
                // file Pmoptz1; any other result becomes Undefined.
                if (format != ePmoptzFormat.Pmoptz1)
                {
                    format = ePmoptzFormat.Undefined;
                }
                return format;
            }

            ZipFile zip = ZipFile.Read(filePath, new ReadOptions { Encoding = Encoding.UTF8, Speed = ReadSpeed.MemoryOptimized });
            if (zip.Entries.Count == 0)
            {
                return  ePmoptzFormat.Undefined ;
            }

            // These flags stay null until the first entry is examined. Each of the four flag
            // combinations below ends the loop, so only the first entry decides the format.
            bool? isEncryptedAllEntities = null;
            bool? isCompressedAllEntities = null;

            foreach (ZipEntry e in zip.Entries)
            {
                EncryptionAlgorithm ea = e.Encryption;
                // Encryption other than none or PkzipWeak, such as a WinZip AES method, makes the
                // file Undefined and stops the loop.
                if((ea != EncryptionAlgorithm.PkzipWeak) &&  (ea  != EncryptionAlgorithm.None))  
                {
                    format = ePmoptzFormat.Undefined;
                    break;
                }

                bool isEncryptedLocal = ea == EncryptionAlgorithm.PkzipWeak;
                // Deflate counts as compressed. Any other method, Stored included, counts as
                // uncompressed.
                bool isCompressedLocal = e.CompressionMethod == CompressionMethod.Deflate;
                if (isEncryptedAllEntities == null)
                {
                    isEncryptedAllEntities = isEncryptedLocal;
                }

                if (isCompressedAllEntities == null)
                {
                    isCompressedAllEntities = isCompressedLocal;
                }

                // Encrypted and uncompressed gives Pmoptz2Encrypted, encrypted and deflated gives
                // Pmoptz3Encrypted, plain and uncompressed gives Pmoptz2, and plain and deflated
                // gives Pmoptz3.
                if ((isEncryptedAllEntities == true) && (isCompressedAllEntities == false))
                {
                    format = ePmoptzFormat.Pmoptz2Encrypted;
                    break;
                }

                if ((isEncryptedAllEntities == true) && (isCompressedAllEntities == true))
                {
                    format = ePmoptzFormat.Pmoptz3Encrypted;
                    break;
                }

                if ((isEncryptedAllEntities == false) && (isCompressedAllEntities == false))
                {
                    format = ePmoptzFormat.Pmoptz2;
                    break;
                }

                if ((isEncryptedAllEntities == false) && (isCompressedAllEntities == true))
                {
                    format = ePmoptzFormat.Pmoptz3;
                    break;
                }
            }

            zip.Dispose();
            return format;
        }

        //-------------------------------------------------------------------------------
        public static ePmoptzFormat GetPmoptz3FormatVersion(string xmlPath)
        {
            // Any result other than a Pmoptz3 variant is returned unchanged, without opening the
            // archive a second time.
            ePmoptzFormat pmoptzVersion = GetPmoptzFormat(xmlPath);

            if ((pmoptzVersion != ePmoptzFormat.Pmoptz3) && (pmoptzVersion != ePmoptzFormat.Pmoptz3Encrypted))
            {
                return pmoptzVersion;
            }

            ZipFile zip = ZipFile.Read(xmlPath, new ReadOptions { Encoding = Encoding.UTF8 });
            ZipEntry entry = zipArchiveHelper.GetEntry("main.xml", zip);

            MemoryStream outStream = new MemoryStream();
            entry.Extract(outStream);
            // The stream is rewound after extraction so the reader starts at byte 0. ReadBytes
            // then takes the entry's uncompressed size, cast to int.
            outStream.Seek(0, SeekOrigin.Begin);
            BinaryReader binaryReader = new BinaryReader(outStream);
            byte[] dataBytes = binaryReader.ReadBytes((int)entry.UncompressedSize);

            outStream.Dispose();
            binaryReader.Dispose();
            zip.Dispose();

            domPmoptz3FormatVersionReader metainfoReader = new domPmoptz3FormatVersionReader();
            // The version reader gets the raw main.xml bytes together with the detected format,
            // and its result is returned as is.
            pmoptzVersion = metainfoReader.read(dataBytes, pmoptzVersion);

            return pmoptzVersion;
        }

        //-------------------------------------------------------------------------------
        private static ePmoptzFormat defineFormatByCentralDirectoriesPath(string filePath)
        {
            ePmoptzFormat format;
            string centralDirectory = FindFileCentralDirectory(filePath);
            // Only an exact, case-sensitive equality with this path gives Pmoptz1. The string
            // compared is the directory from pmUtilHelper, because FindFileCentralDirectory
            // returns that string rather than bytes from the file.
            const string centralDirectoryInPmoptz1 = @"C:\PROGRAM FILES\VELTELIO\POSTPROCESSOR\postGC\";

            if (string.IsNullOrWhiteSpace(centralDirectory))
            {
                format = ePmoptzFormat.Undefined;
            }
            else if (centralDirectory == centralDirectoryInPmoptz1)
            {
                format = ePmoptzFormat.Pmoptz1;
            }
            else
            {
                format = ePmoptzFormat.Undefined;
            }

            return format;
        }

        //-------------------------------------------------------------------------------
        static private string FindFileCentralDirectory(string searchFilePath)
        {
            string searchCentralDirectoryPath = pmUtilHelper.GetFileCentralDirectory(searchFilePath);
            if (string.IsNullOrWhiteSpace(searchCentralDirectoryPath))
            {
                return @"";
            }

            int searchFilePathLength = searchFilePath.Length;
            int searchCentralDirectoryLength = searchCentralDirectoryPath.Length;
            int firstSymbolCompare = -1;
            // A single Read call fills at most 10 MiB. Content beyond that is never searched, and
            // dataLength holds the number of bytes actually read.
            byte[] data = new byte[10 * 1024 * 1024];
            int dataLength;
            using (BinaryReader binaryReader = new BinaryReader(File.Open(searchFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                dataLength = binaryReader.Read(data, 0, 10 * 1024 * 1024);
                binaryReader.Close();
            }

            for (int i = 0; i < dataLength; i++)
            {
                if (compareCentralDirecory(searchCentralDirectoryPath, data, i, searchCentralDirectoryLength) == true)
                {
                    firstSymbolCompare = i;
                    break;
                }
            }

            // A directory that does not occur in the data gives an empty result, which the caller
            // maps to Undefined.
            if (firstSymbolCompare == -1)
            {
                return @"";
            }

            // After the directory, the loop looks for a 0x3e byte followed by the file's own path.
            // The marker sets dataPathLength to 1, so the next byte is compared with
            // searchFilePath[1]. For a path C:\a.x (length 6), the bytes :\a.x must follow the
            // marker; dataPathLength then rises from 1 to 6 and the directory is returned.
            int dataPathLength = 0;
            bool isStartPath = false;
            for (int i = firstSymbolCompare; i < dataLength; i++)
            {
                if (data[i] == 0x3e)
                {
                    isStartPath = true;
                    dataPathLength++;
                    continue;
                }

                if (isStartPath == false)
                {
                    continue;
                }

                // Bytes and characters must be exactly equal, so this part is case-sensitive. A
                // mismatch drops the candidate and the loop waits for the next marker.
                if (data[i] != searchFilePath[dataPathLength])
                {
                    dataPathLength = 0;
                    isStartPath = false;
                    continue;
                }

                dataPathLength++;
                if (dataPathLength == searchFilePathLength)
                {
                    for (int j = 1; j < searchFilePathLength; j++)
                    {
                        if (data[i - dataPathLength] != searchFilePath[0])
                        {
                            i -= (dataPathLength - j);
                            break;
                        }
                    }

                    return searchCentralDirectoryPath;
                }
            }

            return "";
        }

        //-------------------------------------------------------------------------------
        private static bool compareCentralDirecory(string searchCentralDirectoryPath, byte[] data, int startDataIndex, int searchCentralDirectoryLength)
        {
            // found counts matched characters. The method returns true only when all
            // searchCentralDirectoryLength characters match before the end of data.
            int found = 0;
            for (int i = startDataIndex; (i < data.Length) && (i - startDataIndex < searchCentralDirectoryLength); i++)
            {
                // Each data byte and path character is upper-cased before comparing, so the match
                // ignores case.
                if (char.ToUpperInvariant((char)data[i]) != char.ToUpperInvariant(searchCentralDirectoryPath[found]))
                {
                    break;
                }

                found++;
                if (found == searchCentralDirectoryLength)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
