/*
 * Serializable holder for a pasted row: the row's bytes, the paste type and the index it was taken
 * from. A null byte array is rejected when it is built.
 */
using System;
using SimpleBackup.Core.Utilities;

namespace SimpleBackup.ViewModels
{
    [Serializable]
    public class BackupInfoPasteInfo
    {
        public BackupInfoPasteInfo(byte[] backupInfoBytes, PasteType pasteType, int sourceIndex)
        {
            backupInfoBytes.ThrowsArgumentNullException("backupInfoBytes");

            this.BackupInfoBytes = backupInfoBytes;
            this.PasteType = pasteType;
            this.SourceIndex = sourceIndex;
        }
    
        public byte[] BackupInfoBytes { get; private set; }
               
        public PasteType PasteType { get; private set; }
     
        public int SourceIndex { get; private set; }
    }
}
