/*
 * Drives MainForm end to end on the shared UI thread, each test in its own random temp folder that
 * Dispose deletes. Inputs are set as the Choose helper does, Run is clicked and the message queue
 * is pumped until Run is enabled again, then labels and files are checked. The pattern "ABC"
 * becomes the longer "1234", a patched file keeps its old content in a .bak copy, and the search
 * and replacement files end in .dat0 so the "*.dat" filter skips them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ExtendedHelpProvider;
using PAtch;
using Xunit;

namespace Tests
{
	public class PAtchTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance per test, so each test gets a fresh folder.
		/// </summary>
		readonly string dir =
			Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		readonly string find, repl;

		public PAtchTests()
		{
			find = Path.Combine(dir, "find.dat0");
			repl = Path.Combine(dir, "repl.dat0");
			File.WriteAllText(find, "ABC");
			File.WriteAllText(repl, "1234");
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		/// <summary>What a Choose... button does once its modal dialog returns a path.</summary>
		static void Choose(MainForm form, string box, string flag, string path)
		{
			// The flag records that a path was chosen; DefButtonClicked then re-checks the inputs,
			// which is what enables Run once all three are set.
			Ui.Find<TextBox>(form, box).Text = path;
			Ui.SetField(form, flag, true);
			Ui.Call(form, "DefButtonClicked");
		}

		static void RunPatch(MainForm form)
		{
			Button run = Ui.Find<Button>(form, "Run_button");
			// Run disables itself while the work goes on in the background; its completion is
			// posted to this thread, so the queue must be pumped for Run to come back.
			run.PerformClick();
			Assert.False(run.Enabled);
			Ui.Until(() => run.Enabled);
		}

		static MainForm ShownForm()
		{
			MainForm form = new MainForm();
			form.Show();
			return form;
		}

		string[] Files()
		{
			// Paths relative to the folder, sorted ordinally so "B.DAT" comes before "a.bin".
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
				.Select(f => f.Substring(dir.Length + 1)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
		}

		[Fact]
		public void SingleFileRunReplacesEveryOccurrenceAndKeepsBackup()
		{
			string target = Path.Combine(dir, "target.bin"), clean = Path.Combine(dir, "clean.bin");
			// with 3-byte blocks the first and last occurrences span two blocks, the last ends the file
			File.WriteAllText(target, "xxABCyyABCzABC");
			// The near misses "AB" and "BC" must not count as matches.
			File.WriteAllText(clean, "xxABxBCx");
			Ui.Run(() =>
			{
				using (MainForm form = ShownForm())
				{
					Choose(form, "Data2Find_name", "search_defined", find);
					Choose(form, "Replacement_name", "replacement_defined", repl);
					Choose(form, "File2Patch_name", "source_defined", target);
					RunPatch(form);
					Assert.Equal("3", Ui.Find<Label>(form, "Occurrence_display").Text);
					Choose(form, "File2Patch_name", "source_defined", clean);
					RunPatch(form);
					// A file without a match is left untouched and gets no backup.
					Assert.Equal("0", Ui.Find<Label>(form, "Occurrence_display").Text);
				}
			});
			// Each replacement adds a byte: 14 bytes grow to 17.
			Assert.Equal("xx1234yy1234z1234", File.ReadAllText(target));
			Assert.Equal("xxABCyyABCzABC", File.ReadAllText(target + ".bak"));
			Assert.Equal("xxABxBCx", File.ReadAllText(clean));
			Assert.Equal(new[] { "clean.bin", "find.dat0", "repl.dat0", "target.bin", "target.bin.bak" }, Files());
		}

		[Fact]
		public void FolderRunPatchesFilesMatchingFilterAndSubfolderOption()
		{
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			foreach (string f in new[] { "a.bin", "a.bin.bak", "B.DAT", "c.txt", "sub/d.bin" })
				File.WriteAllText(Path.Combine(dir, f), "zzABCzz");
			Ui.Run(() =>
			{
				using (MainForm form = ShownForm())
				{
					Ui.Find<RadioButton>(form, "folder_mode").Checked = true;
					// In folder mode this box takes the filter instead of a file name.
					Ui.Find<TextBox>(form, "File2Patch_name").Text = "*.bin | *.dat";
					Choose(form, "ChosenFolder", "source_defined", dir);
					Choose(form, "Data2Find_name", "search_defined", find);
					Choose(form, "Replacement_name", "replacement_defined", repl);
					RunPatch(form);
					// Only a.bin and B.DAT match: case is ignored, a.bin.bak and c.txt miss the
					// filter, and sub is skipped.
					Assert.Equal("2", Ui.Find<Label>(form, "currentFile_number").Text);
					Assert.Equal("zzABCzz", File.ReadAllText(Path.Combine(dir, "sub/d.bin")));

					Ui.Find<CheckBox>(form, "subFolders_option").Checked = true;
					RunPatch(form);
					// With subfolders, sub/d.bin joins; a.bin and B.DAT no longer hold "ABC", so
					// they get no second backup.
					Assert.Equal("3", Ui.Find<Label>(form, "currentFile_number").Text);
				}
			});
			// a.bin.bak existed before the run, so a.bin's backup took the name a.bin.bak0.
			Assert.Equal(new[] { "B.DAT", "B.DAT.bak", "a.bin", "a.bin.bak", "a.bin.bak0", "c.txt",
				"find.dat0", "repl.dat0", "sub/d.bin", "sub/d.bin.bak" }, Files());
			foreach (string f in new[] { "a.bin", "B.DAT", "sub/d.bin" })
				Assert.Equal("zz1234zz", File.ReadAllText(Path.Combine(dir, f)));
			foreach (string f in new[] { "a.bin.bak", "a.bin.bak0", "B.DAT.bak", "c.txt", "sub/d.bin.bak" })
				Assert.Equal("zzABCzz", File.ReadAllText(Path.Combine(dir, f)));
		}

		[Fact]
		public void StopCancelsRunLeavingFilesAsTheyWereAndCloseIsRefusedMeanwhile()
		{
			string[] bigs = { Path.Combine(dir, "big.bin"), Path.Combine(dir, "big2.bin") };
			foreach (string big in bigs)
				using (FileStream fs = File.Create(big))
				{
					// a match in the first blocks is replaced before the run sees Stop
					fs.Write(Encoding.ASCII.GetBytes("ABC"), 0, 3);
					// Each file is 64 GiB (64 << 30 bytes), so the run is still busy when Stop is
					// pressed.
					fs.SetLength(64L << 30);
				}
			Ui.Run(() =>
			{
				using (MainForm form = ShownForm())
				{
					Choose(form, "Data2Find_name", "search_defined", find);
					Choose(form, "Replacement_name", "replacement_defined", repl);
					Choose(form, "File2Patch_name", "source_defined", bigs[0]);
					Button run = Ui.Find<Button>(form, "Run_button");
					run.PerformClick();
					// Closing is refused while the run lasts, so the form is not disposed.
					form.Close();
					Assert.False(form.IsDisposed);
					Ui.Find<Button>(form, "Stop_button").PerformClick();
					Ui.Until(() => run.Enabled);
					// After Stop the single-file controls come back, while the folder button and
					// Stop stay off.
					Assert.True(Ui.Find<Button>(form, "File2Patch_button").Enabled);
					Assert.False(Ui.Find<Button>(form, "Folder_button").Enabled);
					Assert.False(Ui.Find<Button>(form, "Stop_button").Enabled);

					// in folder mode Stop also ends the run before the next file
					Ui.Find<RadioButton>(form, "folder_mode").Checked = true;
					Ui.Find<TextBox>(form, "File2Patch_name").Text = "big*";
					Choose(form, "ChosenFolder", "source_defined", dir);
					run.PerformClick();
					// Waits until the first file's match is counted, so Stop lands during that
					// file.
					Ui.Until(() => Ui.Find<Label>(form, "Occurrence_display").Text == "1");
					Ui.Find<Button>(form, "Stop_button").PerformClick();
					Ui.Until(() => run.Enabled);
					Assert.Equal("1", Ui.Find<Label>(form, "currentFile_number").Text);
				}
			});
			// Stopping leaves no backup, and each file keeps its length and its leading "A".
			Assert.Equal(new[] { "big.bin", "big2.bin", "find.dat0", "repl.dat0" }, Files());
			foreach (string big in bigs)
			{
				Assert.Equal(64L << 30, new FileInfo(big).Length);
				using (FileStream fs = File.OpenRead(big))
					Assert.Equal('A', fs.ReadByte());
			}
		}

		[Fact]
		public void RunNeedsAllThreeInputsAndModeSwitchClearsSource()
		{
			Ui.Run(() =>
			{
				// The form is never shown; the enabling rules work without it.
				using (MainForm form = new MainForm())
				{
					Button run = Ui.Find<Button>(form, "Run_button");
					Choose(form, "File2Patch_name", "source_defined", find);
					Choose(form, "Data2Find_name", "search_defined", find);
					Assert.False(run.Enabled);
					Choose(form, "Replacement_name", "replacement_defined", repl);
					Assert.True(run.Enabled);

					// Switching to folder mode clears the source, turns Run off and swaps in the
					// folder controls.
					Ui.Find<RadioButton>(form, "folder_mode").Checked = true;
					Assert.False(run.Enabled);
					Assert.Equal("", Ui.Find<TextBox>(form, "File2Patch_name").Text);
					Assert.False(Ui.Find<TextBox>(form, "File2Patch_name").ReadOnly);
					Assert.Equal("Filter:", Ui.Find<Label>(form, "Source_label").Text);
					Assert.True(Ui.Find<Button>(form, "Folder_button").Enabled);
					Assert.True(Ui.Find<CheckBox>(form, "subFolders_option").Enabled);
					Assert.False(Ui.Find<Button>(form, "File2Patch_button").Enabled);

					Ui.Find<RadioButton>(form, "singleFile_mode").Checked = true;
					Assert.Equal("File to patch:", Ui.Find<Label>(form, "Source_label").Text);
					Assert.True(Ui.Find<Button>(form, "File2Patch_button").Enabled);
					Assert.False(Ui.Find<Button>(form, "Folder_button").Enabled);
				}
			});
		}

		[Fact]
		public void HelpFileLiesNextToProgramWithTheTopicsItOpens()
		{
			// CodeBase is a URI, turned into a local path to find the folder the program assembly
			// was loaded from.
			string chm = Path.Combine(Path.GetDirectoryName(new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath), "PAtch.chm");
			// The test expects each topic path to appear in the file's bytes as "/name".
			string content = Encoding.ASCII.GetString(File.ReadAllBytes(chm));
			foreach (string topic in new[] { "help_index.html", "Program_Mode_options.html",
				"File_to_patch_text_box.html", "Occurrences.html" })
				Assert.Contains("/" + topic, content);
		}

		[Fact]
		public void ContextHelpButtonStartsModeThatClickOrEscapeEnds()
		{
			Ui.Run(() =>
			{
				using (MainForm form = ShownForm())
				{
					HelpProvider2 help = (HelpProvider2)Ui.Field(form, "localhelpProvider");
					Button button = Ui.Find<Button>(form, "Help_button2");
					Button choose = Ui.Find<Button>(form, "File2Patch_button");

					button.PerformClick();
					Assert.Same(form, help.LinkedForm);
					Assert.Same(Cursors.Help, form.Cursor);
					// A left click two pixels inside the button's position ends the mode and
					// restores the default cursor.
					Ui.Call(form, "OnMouseDown",
						new MouseEventArgs(MouseButtons.Left, 1, choose.Left + 2, choose.Top + 2, 0));
					Assert.Null(help.LinkedForm);
					Assert.Same(Cursors.Default, form.Cursor);

					button.PerformClick();
					// A key-down message for Escape, passed through the provider's message filter.
					Message escape = Message.Create(form.Handle, 0x0100, (IntPtr)0x1B, IntPtr.Zero);
					// The filter consumes Escape while the mode is active.
					Assert.True(help.PreFilterMessage(ref escape));
					Assert.Null(help.LinkedForm);
					Assert.Same(Cursors.Default, form.Cursor);
					// Once the mode has ended, the same message is passed on.
					Assert.False(help.PreFilterMessage(ref escape));
				}
			});
		}
	}
}
