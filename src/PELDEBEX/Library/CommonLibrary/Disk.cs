/*
 * Deletes a file at the given path if one exists. A null, empty or missing path, and any failure
 * to delete, are ignored.
 */
using System;
using System.IO;

namespace PELDEBEX.Library.CommonLibrary {
    public class Disk {
        /// <summary>
        /// 删除文件，不抛出异常
        /// </summary>
        public static void SafeDelete(string path) {
            try {
                if(!string.IsNullOrEmpty(path) && File.Exists(path))
                    File.Delete(path);
            }
            catch(Exception) { }
        }
    }
}
