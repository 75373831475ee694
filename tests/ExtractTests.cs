/*
 * Drives the Extract form as a user would: the chosen offset and length pick a chunk of the file,
 * which fills the hex dump and the buffer that Save... writes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Extract;
using Xunit;

namespace Tests
{
	public class ExtractTests
	{
		[Fact]
		public void DumpShowsChosenRangeAndLengthIsCappedByOffset()
		{
			byte[] bytes = { 0x48, 0x65, 0x6C, 0x6C, 0x6F, 0x01, 0x57, 0x6F, 0x72, 0x6C, 0x64, 0x21 };
			string file = Path.GetTempFileName();
			File.WriteAllBytes(file, bytes);
			Ui.Run(() =>
			{
				using (Form1 form = new Form1())
				{
					NumericUpDown offset = Ui.Find<NumericUpDown>(form, "chunkOffset");
					NumericUpDown length = Ui.Find<NumericUpDown>(form, "chunkLength");
					TextBox dump = Ui.Find<TextBox>(form, "dump_textBox");
					Button save = Ui.Find<Button>(form, "extractButton");
					// what Select... does once its modal dialog returns the file
					Ui.SetField(form, "file_length", (long)bytes.Length);
					Ui.Find<TextBox>(form, "sourceFileName").Text = file;
					offset.Maximum = bytes.Length - 1;
					length.Maximum = bytes.Length;

					length.Value = bytes.Length;
					// Each row is a nine-digit offset, eight hex bytes and their text; byte 01
					// shows as a small square, and the four-byte last row is padded by 12 spaces,
					// three per missing byte.
					Assert.Equal("000000000  |  48 65 6C 6C 6F 01 57 6F  |  Hello\u25abWo\r\n" +
						"000000008  |  72 6C 64 21" + new string(' ', 12) + "  |  rld!", dump.Text);
					Assert.True(save.Enabled);

					offset.Value = 3;
					// Moving the offset to 3 caps the length at 12 - 3 = 9.
					Assert.Equal(9, length.Value);
					Assert.StartsWith("000000003  |  6C 6F 01", dump.Text);
					// Save... writes this buffer
					Assert.Equal(bytes.Skip(3).ToArray(), (byte[])Ui.Field(form, "chunk"));

					length.Value = 0;
					// A zero length disables Save.
					Assert.False(save.Enabled);
				}
			});
			File.Delete(file);
		}
	}
}
