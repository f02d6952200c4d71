using System.IO;
using ICSharpCode.SharpZipLib.GZip;

namespace LuaFramework {
    /// <summary>
    /// 解压缩: gzip data (the hot-update .gzip files) back to the original bytes.
    /// </summary>
    public class GZipLogic {
        public static void ReZipFile(string inFile, string outFile) {
            File.WriteAllBytes(outFile, ReZipLogicOfByteArray(File.ReadAllBytes(inFile)));
        }

        public static byte[] ReZipLogicOfByteArray(byte[] data) {
            using (GZipInputStream zip = new GZipInputStream(new MemoryStream(data)))
            using (MemoryStream outStream = new MemoryStream()) {
                zip.CopyTo(outStream);
                return outStream.ToArray();
            }
        }
    }
}
