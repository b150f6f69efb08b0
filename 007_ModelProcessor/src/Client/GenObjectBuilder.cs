/*
 * Assembles protobuf messages. Build merges user variables into the given Data and wraps it in a
 * new GenObject. BuildDocument reads a file into a Document with its name, a SHA-256 hash and,
 * optionally, its full content.
 */
using Google.Protobuf;
using ModelProcessor.Client;
using MPClient;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace ModelProcessor.Client
{
    class GenObjectBuilder : IBuilder
    {
        public IGenericObject Build(int id, Dictionary<string, string> userVariables, bool isGraphicValue, NativeGenObject.Types.ObjectType type, Document doc, Data data)
        {
            // Changes the caller's Data object, which the new NativeGenObject then holds.
            data.UserVariables.Add(userVariables);
            return new GenObject(new NativeGenObject()
            {
                Data = data,
                IsGraphic = isGraphicValue,
                NativeGenObjectType = type
            });
        }
        public Document BuildDocument(int id, string DocPathIncludeFileName, bool includeCompleteZip)
        {
            var doc = new Document()
            {
                DocId = id,
            };
            var fileManager = new ClientFileManager();
            byte[] bytes = fileManager.ReadFileAsBinaryFormatBytes(DocPathIncludeFileName, out string errorMsg);
            // Zero bytes means either a read failure or an empty file; errorMsg holds the
            // exception text or "ok".
            if (bytes.Length == 0)
            {
                throw new GenericObjectBuildException("File content is empty! " + errorMsg);
            }
            if (includeCompleteZip)
            {
                doc.DocContent = ByteString.CopyFrom(bytes);
            }
            doc.DocName = Path.GetFileName(DocPathIncludeFileName);
            using var mySHA256 = SHA256.Create();
            // The hash covers the file bytes whether or not the content itself is embedded.
            doc.Hash = ByteString.CopyFrom(mySHA256.ComputeHash(bytes));
            return doc;
        }
    }
}
