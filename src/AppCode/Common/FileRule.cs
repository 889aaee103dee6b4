using System.IO;
using System.Security.Cryptography;

namespace Com.TELMEBEX.AppCode.Common
{
    /// <summary>
    /// 文件操作：判断文件是否存在、复制文件、擦除文件
    /// </summary>
    public class FileRule
    {
        /// <summary>
        /// 判断目录下的文件是否存在
        /// </summary>
        /// <param name="path">目录</param>
        /// <param name="fileName">文件名</param>
        public static bool FileExistEnable(string path, string fileName)
        {
            // If fileName is an absolute path, Path.Combine ignores path and only fileName is
            // checked.
            return File.Exists(Path.Combine(path, fileName));
        }

        /// <summary>
        /// 复制文件到新位置（目标目录不存在时创建，已有同名文件时覆盖）
        /// </summary>
        public static void CopyFileTo(string sourceFile, string destFile)
        {
            // Creates the destination folder first, since File.Copy fails when it is missing; an
            // existing folder is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(destFile));
            File.Copy(sourceFile, destFile, true);
        }

        /// <summary>
        /// 擦除文件：用随机数据覆盖文件的全部字节 times 次后删除；文件不存在时不做任何事
        /// </summary>
        /// <param name="filePath">文件</param>
        /// <param name="times">覆盖次数</param>
        public static void WipeFile(string filePath, int times)
        {
            if (!File.Exists(filePath))
            {
                return;
            }
            // Clears read-only and other attributes so opening the file for writing does not fail.
            File.SetAttributes(filePath, FileAttributes.Normal);
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Write))
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                // Each pass rewrites exactly the original length: 10000 bytes is two full
                // 4096-byte blocks plus 1808.
                long length = fs.Length;
                byte[] buffer = new byte[4096];
                // With times of zero or less the file is deleted without being overwritten.
                for (int pass = 0; pass < times; pass++)
                {
                    fs.Position = 0;
                    for (long done = 0; done < length; done += buffer.Length)
                    {
                        int count = (int)System.Math.Min(buffer.Length, length - done);
                        rng.GetBytes(buffer);
                        fs.Write(buffer, 0, count);
                    }
                    // Flush(true) pushes each pass through to disk before the next pass starts.
                    fs.Flush(true);
                }
            }
            File.Delete(filePath);
        }
    }
}
