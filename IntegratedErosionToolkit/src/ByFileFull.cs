/*
 * Orders FileInfo objects by full path, using culture-sensitive string comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace IntegratedErosionToolkit {
    class ByFileFull: IComparer<FileInfo> {
        public int Compare(FileInfo x, FileInfo y) {
            return x.FullName.CompareTo(y.FullName);
        }
    }
}
