using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace PAtch
{
	public partial class MainForm : Form
	{
		private bool source_defined, search_defined, replacement_defined;
		private DOSfilter filter;
		private int occurences;
		private long bytes2read;
		private long bytesread;
		private byte[] data2comp;
		private byte[] replacement_bytes;
		// copies of the inputs made on the form's thread for the worker
		private string data2find_fn, replacement_fn, file2patch_text, folder_path;
		private bool folder_run, subfolders;

		public MainForm()
		{
			InitializeComponent();
			source_defined = search_defined = replacement_defined = false;
		}

		//-----------
		// Run button
		//-----------

		private void DefButtonClicked()
		{
			// In folder mode the file number stays blank until the first matching file is
			// reported.
			this.currentFile_number.Text = singleFile_mode.Checked ? "1" : "";
			this.Occurrence_display.Text = "0";
			Run_button.Enabled = source_defined && search_defined && replacement_defined;
		}

		//-----------------------------------------------
		// File2Patch and Folder groupBox fields + button
		//-----------------------------------------------

		private void File2Patch_button_Click(object sender, EventArgs e)
		{
			openFileDialog_files.Title = "File to patch";
			if (openFileDialog_files.ShowDialog() == DialogResult.OK)
			{
				File2Patch_name.Text = openFileDialog_files.FileName;
				File2Patch_name.Select(openFileDialog_files.FileName.Length, 0);
				ChosenFolder.Text = Path.GetDirectoryName(openFileDialog_files.FileName);
				ChosenFolder.Select(ChosenFolder.Text.Length, 0);
				source_defined = true;
				DefButtonClicked();
			}
		}

		//--------------
		// Data2Find GUI
		//--------------

		// Data2Find button
		private void Data2Find_button_Click(object sender, EventArgs e)
		{
			openFileDialog_files.Title = "Data to find";
			if (openFileDialog_files.ShowDialog() == DialogResult.OK)
			{
				Data2Find_name.Text = openFileDialog_files.FileName;
				Data2Find_name.Select(openFileDialog_files.FileName.Length, 0);
				search_defined = true;
				DefButtonClicked();
			}
		}


		//--------------
		// Source GUI field update
		//--------------
		private void singleFile_mode_CheckedChanged(object sender, EventArgs e)
		{
			File2Patch_name.Text = "";
			ChosenFolder.Text = "";
			if (singleFile_mode.Checked)
			{			// single file mode
				File2Patch_button.Enabled = true;
				File2Patch_name.ReadOnly = true;
				Source_label.Text = "File to patch:";
				subFolders_option.Enabled = false;
				Folder_button.Enabled = false;
			}
			else
			{					// folder mode
				File2Patch_button.Enabled = false;
				File2Patch_name.ReadOnly = false;
				Source_label.Text = "Filter:";
				subFolders_option.Enabled = true;
				Folder_button.Enabled = true;
			}
			// Switching mode clears the source fields, so a new file or folder must be chosen
			// before Run is enabled.
			source_defined = false;
			DefButtonClicked();
		}

		//--------------
		// Source buttons
		//--------------

		private void Folder_button_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog_source.ShowDialog() == DialogResult.OK)
			{
				ChosenFolder.Text = folderBrowserDialog_source.SelectedPath;
				ChosenFolder.Select(folderBrowserDialog_source.SelectedPath.Length, 0);
				source_defined = true;
				DefButtonClicked();
			}
		}

		//--------------
		// Replacement GUI
		//--------------

		// Replacement button
		private void Replacement_button_Click(object sender, EventArgs e)
		{
			openFileDialog_files.Title = "Replacement data";
			if (openFileDialog_files.ShowDialog() == DialogResult.OK)
			{
				Replacement_name.Text = openFileDialog_files.FileName;
				Replacement_name.Select(openFileDialog_files.FileName.Length, 0);
				replacement_defined = true;
				DefButtonClicked();
			}
		}

		//----------------
		// subfolders GUI
		//----------------

		private void subFolders_option_CheckedChanged(object sender, EventArgs e)
		{
			DefButtonClicked();
		}

		//------------
		// Run button
		//------------

		private void Run_button_Click(object sender, EventArgs e)
		{
			// clear the displays of the previous run
			DefButtonClicked();
			// disable input
			File2Patch_name.Enabled = false;
			File2Patch_button.Enabled = false;
			Data2Find_button.Enabled = false;
			Replacement_button.Enabled = false;
			folder_mode.Enabled = false;
			singleFile_mode.Enabled = false;
			subFolders_option.Enabled = false;
			Folder_button.Enabled = false;

			Run_button.Enabled = false;
			Stop_button.Enabled = true;

			// Action...
			occurences = 0;	// occurrences replaced
			data2find_fn = Data2Find_name.Text;
			replacement_fn = Replacement_name.Text;
			file2patch_text = File2Patch_name.Text;
			folder_path = ChosenFolder.Text;
			folder_run = folder_mode.Checked;
			subfolders = subFolders_option.Checked;
			patchJob.RunWorkerAsync();
		}

		//--------------------
		private void patchJob_DoWork(object sender, DoWorkEventArgs e)
		//--------------------
		{
			// load data to patch read in Data2Find
			data2comp = File.ReadAllBytes(data2find_fn);
			// check that it is not empty
			if (data2comp.Length == 0)
			{
				MessageBox.Show("The data set to replace is empty", "PAtch",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// load replacement data
			replacement_bytes = File.ReadAllBytes(replacement_fn);
			bytesread = 0;

			if (folder_run)
			{			// folder mode
				//create a DOS filter based on the suffix contained in File2Patch_name GUI
				filter = new DOSfilter(file2patch_text);
				//patch folder as well as subfolders (if set)
				patchFolder(folder_path, (BackgroundWorker)sender);
			}
			else
			{															// single file mode
				// In single-file mode the progress total is this one file's length.
				bytes2read = new FileInfo(file2patch_text).Length;
				patchFile (file2patch_text, sender as BackgroundWorker);
			}
		}

		//--------------------
		private void patchFolder(String path, BackgroundWorker worker)
		//--------------------
		{
			String[] files = Directory.GetFiles(path, "*",
				subfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
			bool[] matched = new bool[files.Length];
			// files indexed by an integer
			// the length of the array holds the number of files in the folder
			// select those which match the filter
			bytes2read = 0;
			// The total size of all matching files is summed first, so the progress bar covers the
			// whole folder run, not each file.
			for (int i = 0; i < files.Length; i++)
			{
				// A file is counted only if its length can be read; a file whose FileInfo fails is
				// left unmatched and never patched.
				matched[i] = false;
				if (filter.Match(Path.GetFileName(files[i])))
					try
					{
						bytes2read += new FileInfo(files[i]).Length;
						matched[i] = true;
					}
					catch { }
			}
			//process each file which matches the filter, until the run is stopped
			int count = 0;
			for (int i = 0; i < files.Length && !worker.CancellationPending; i++)
			{
				if (matched[i])
				{
					worker.ReportProgress(++count, 3);
					// A file that cannot be opened or written is skipped and the folder run goes
					// on; the file counter has already been advanced for it.
					try { patchFile(files[i], worker); }
					catch { }
				}
			}
		}

		//--------------------
		private bool memComp(int start, byte[] b1, byte[] b2)
		//--------------------
		// Compare the bytes starting at start in b1, followed by
		// the first bytes of b2, with the data to find
		// if there is a match return true
		// else return false
		{
			// The start offset must lie in 0..b1.Length. The bytes compared are the tail of b1
			// from start plus the first start bytes of b2. For example, with a 4-byte pattern and
			// start 1, it checks b1[1], b1[2], b1[3] and then b2[0].
			int j = 0;
			// compare data to find with bytes starting at start in b1
			for (int i = start; i < b1.Length; i++)
				if (b1[i] != data2comp[j++]) return false;
			// compare rest of data to find with bytes starting at 0 in b2
			for (int i = 0; i < start; i++)
				if (b2[i] != data2comp[j++]) return false;
			// if we are here we have a match
			return true;
		}

		//--------------
		private void patchFile(String fn, BackgroundWorker worker)
		//--------------
		{
			// input file
			BinaryReader fin = new BinaryReader(
				new FileStream(fn, FileMode.Open, FileAccess.Read));
			// create a patched version of the file with a unique file name
			String newfn;
			int i = 0;
			do
			{
				// Temporary names are tried as fn.p0, fn.p1 and so on, until one does not exist,
				// so no existing file is overwritten.
				newfn = fn+".p"+(i++);
			}
			while (File.Exists(newfn));
			BinaryWriter fout = new BinaryWriter(
				new FileStream(newfn, FileMode.CreateNew, FileAccess.Write));
			bool modified = false;	// backup will be created only in case of replacement

			// compute progress bar percentage update
			int progress = (int)(100 * bytesread / Math.Max(bytes2read, 1));

			// input data are read as data blocks of the size of the data to find
			byte[][] inb = new byte[2][];
			// buffer 0 is filled first with a block of the
			// length of the data to find
			// (the bootstrap is performed only at the beginning of the process)
			inb[0] = fin.ReadBytes(data2comp.Length);
			bytesread += inb[0].Length;
			// update progress bar
			int newProgress = (int)(100 * bytesread / Math.Max(bytes2read, 1));
			if (newProgress != progress)
			{
				worker.ReportProgress(newProgress, 1);
				progress = newProgress;
			}
			// A file shorter than the pattern is never copied; modified stays false, so the
			// temporary file is deleted and the file is left untouched.
			if (inb[0].Length == data2comp.Length)
			{		// file contains at least one block of the size of the data to find
				int readbuf = 0;
				// A match that starts in the previous block runs on into the current one up to
				// this offset. Those bytes are already replaced, so the next pass starts copying
				// and searching there.
				int lastmatch = 0;	// offset of the last match, carried over to the next block
				do
				{						//until we reach the end of the file
					// the next buffer is read, then the previous one is searched
					readbuf ^= 1;	// switch bit 0
					inb[readbuf] = fin.ReadBytes(data2comp.Length);
					bytesread += inb[readbuf].Length;
					// update progress bar
					newProgress = (int)(100 * bytesread / bytes2read);
					if (newProgress != progress)
					{
						worker.ReportProgress(newProgress, 1);
						progress = newProgress;
					}
					// search the data to find across the previous and the current buffer,
					// copy the bytes preceding a match and replace the match
					int idata, lastcopied;
					bool memcomp = false;
					idata = lastcopied = lastmatch;
					lastmatch = 0;
					// Only start offsets inside the current block are tried, so every window spans
					// the previous and the current block. The search stops at the first match in
					// each pair.
					for (; idata < inb[readbuf].Length; idata++)
					{
						if (memComp(idata, inb[readbuf ^ 1], inb[readbuf]))
						{		// media patched
							worker.ReportProgress(++occurences, 2);
							modified = memcomp = true;
							lastmatch = idata;
							break;
						}
					}
					// This copies the untouched bytes of the previous block that lie between the
					// last copy point and the match or the end of the block.
					if (idata > lastcopied)
					{
						fout.Write(inb[readbuf ^ 1], lastcopied, idata - lastcopied);
					}
					if (memcomp)
					{		// copy replacement data
						fout.Write(replacement_bytes);
					}
					if (!worker.CancellationPending)
					{
						if (inb[readbuf].Length == data2comp.Length)
							continue;
						else
						{
							// After a match in the final short block, the bytes of that block that
							// follow the match are copied.
							if (memcomp)
								fout.Write(inb[readbuf], lastmatch, inb[readbuf].Length - lastmatch);
							else
								// if the length is less than the data2comp length
								// it is the end of the file
								if (idata == inb[readbuf].Length && memComp(idata, inb[readbuf ^ 1], inb[readbuf]))
								{                 // the last is equal
									worker.ReportProgress(++occurences, 2);
									modified = true;
									fout.Write(replacement_bytes);
								}
								else
								{                 // copy the rest
									// If there is no match at the end, the rest of the previous
									// block and the whole short block are copied unchanged.
									fout.Write(inb[readbuf ^ 1], idata, inb[readbuf ^ 1].Length - idata);
									fout.Write(inb[readbuf]);
								}
						}
					}
					// The loop ends on cancellation or when the last block read is shorter than
					// the pattern, which means end of file.
					break; // cancel or (length is not data length if we are here)
				} while (true);
			}
			// Both streams must be closed before the files are moved or deleted.
			fin.Close(); fout.Close();
			// A stopped run leaves the file as it was, since the copy lacks the unread rest.
			if (modified && !worker.CancellationPending)
			{
				// Backups are named fn.bak, then fn.bak0, fn.bak1 and so on. The original is moved
				// away before the patched copy takes its name.
				String backupfn = fn+".bak";
				i = 0;
				while (File.Exists(backupfn))
				{
					backupfn = fn+".bak"+(i++);
				}
				File.Move(fn, backupfn);
				File.Move(newfn, fn);
			}
			else File.Delete(newfn);
		}

		//--------------------
		private void patchJob_RunWorkerCompleted(
	object sender, RunWorkerCompletedEventArgs e)
		//--------------------
		{
			// enable GUI input
			File2Patch_name.Enabled = true;
			File2Patch_button.Enabled = singleFile_mode.Checked;
			Data2Find_button.Enabled = true;
			Replacement_button.Enabled = true;
			folder_mode.Enabled = true;
			singleFile_mode.Enabled = true;
			subFolders_option.Enabled = folder_mode.Checked;
			Folder_button.Enabled = folder_mode.Checked;

			Run_button.Enabled = true;
			Stop_button.Enabled = false;

			// reset progress bar
			patch_progressBar.Value = 0;

			if (e.Error != null)
			{
				MessageBox.Show(
					"The program could not access the folder(s) or file(s)",
					"PAtch",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
			}
		}

		//--------------------
		private void patchJob_ProgressChanged(
	object sender, ProgressChangedEventArgs e)
		//--------------------
		{
			// UserState must be a boxed int: 1 for the progress percentage, 2 for the occurrence
			// count, 3 for the file number. ProgressPercentage carries the value for each.
			switch ((int)e.UserState)
			{
				case 1:
					// update progress bar
					patch_progressBar.Value = e.ProgressPercentage;
					break;
				case 2:
					// update occurrences
					Occurrence_display.Text = e.ProgressPercentage.ToString();
					break;
				case 3:
					// update current file number
					currentFile_number.Text = e.ProgressPercentage.ToString();
					break;
				default:
					break;
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// disable user interaction when in thread
			if ((e.CloseReason == CloseReason.UserClosing) && patchJob.IsBusy)
			{
				// Closing is refused while the worker runs, so a file is not left half-written.
				e.Cancel = true;
			}
		}

		private void Stop_button_Click(object sender, EventArgs e)
		{
			patchJob.CancelAsync();
		}

		private void Help_button2_Click(object sender, EventArgs e)
		{
			//switch to context help mode
			localhelpProvider.MouseContextHelpRequired(this);
		}


		private void Help_button1_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, this.localhelpProvider.HelpNamespace,
											HelpNavigator.Topic, "help_index.html");
		}


	}
}
