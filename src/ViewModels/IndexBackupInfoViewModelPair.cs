/*
 * Pairs a non-negative position with a BackupInfoViewModel, checking both in the constructor.
 */
using SimpleBackup.Core.Utilities;
using System;

namespace SimpleBackup.ViewModels
{
	/// <summary>
	/// Index and backup information viewmodel pairing class.
	/// </summary>
	public class IndexBackupInfoViewModelPair
	{
		public IndexBackupInfoViewModelPair(int index, BackupInfoViewModel backupInfoViewModel)
		{
			// A negative index throws ArgumentOutOfRangeException; zero is accepted.
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			backupInfoViewModel.ThrowsArgumentNullException("backupInfoViewModel");

			this.Index = index;
			this.BackupInfoViewModel = backupInfoViewModel;
		}

		public int Index { get; private set; }

		public BackupInfoViewModel BackupInfoViewModel { get; private set; }
	}
}
