/*
 * Lets the user pick a file, choose a byte range with two spin boxes, preview that range as a hex
 * and character dump, and save it to a new file. sourceFile_button_Click checks the file, stores
 * its length and sets both spin boxes' ranges. Each change of offset or length calls readChunk,
 * which reopens the file, refills the shared chunk buffer, enables or disables Save and rebuilds
 * the dump. extractButton_Click writes whatever chunk holds, so it depends on readChunk having
 * succeeded for the current range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Extract
{
  /// <summary>
  /// Picks a source file, previews a byte range of it as a hex and text dump, and saves exactly
  /// that range to a new file.
  /// </summary>
  public class Form1 : Form
  {
    /// <summary>
    /// Length of the accepted source file; chunkOffset_ValueChanged uses it to bound the length
    /// box.
    /// </summary>
    private long file_length;
    /// <summary>
    /// Bytes of the current range, filled by readChunk and written by extractButton_Click.
    /// </summary>
    private byte[] chunk;
    private IContainer components;
    private TextBox sourceFileName;
    private Button sourceFile_button;
    private Label label1;
    private NumericUpDown chunkOffset;
    private NumericUpDown chunkLength;
    private OpenFileDialog openSourceFileDialog;
    private Label label2;
    private Label label3;
    private Label label4;
    private Label fileSize_label;
    private TextBox dump_textBox;
    private Button extractButton;
    private Label label5;
    private SaveFileDialog saveChunkFileDialog;

    public Form1() {
      InitializeComponent();
    }

    private void sourceFile_button_Click(object sender, EventArgs e) {
      if (openSourceFileDialog.ShowDialog(this) == DialogResult.OK) {
        // The local keeps the field unchanged when the new file cannot be read or is empty, so the
        // previous file's bounds stay in effect.
        long file_length;
        try {
          file_length = new FileInfo(openSourceFileDialog.FileName).Length;
        } catch {
          MessageBox.Show(this, "Could not access the source file.", "Extract",
            MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // Empty files are rejected because an offset maximum of -1 would fall below the minimum of
        // 0.
        if (file_length == 0) {
          MessageBox.Show(this, "Cannot process empty files.", "Extract",
            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        this.file_length = file_length;
        fileSize_label.Text = "File size: " + file_length + " byte" + (file_length == 1 ? "" : "s");
        // Values are reset before the maximums are replaced, so they start inside the new file's
        // bounds.
        chunkOffset.Value = 0;
        chunkLength.Value = 0;
        // Offset maximum is length - 1 so at least one byte always remains; a 10-byte file allows
        // offsets 0..9.
        chunkOffset.Maximum = file_length - 1;
        chunkLength.Maximum = file_length;
        sourceFileName.Text = openSourceFileDialog.FileName;
        // A zero-length selection at the end puts the caret after the last character, leaving the
        // end of a long path in view.
        sourceFileName.Select(openSourceFileDialog.FileName.Length, 0);
        chunkOffset.Enabled = true;
        chunkLength.Enabled = true;
      }
    }

    private void readChunk() {
      bool error;
      try {
        // The buffer is reused while the length stays the same; its size must equal chunkLength so
        // that Save writes exactly the range.
        if (chunk == null || chunk.Length != chunkLength.Value)
          chunk = new byte[(int)chunkLength.Value];
        using (FileStream fs = File.OpenRead(sourceFileName.Text)) {
          // A seek that lands anywhere but the requested offset counts as a failure.
          error = fs.Seek((long)chunkOffset.Value, SeekOrigin.Begin) != (long)chunkOffset.Value;
          if (!error)
            error = fs.Read(chunk, 0, chunk.Length) != chunk.Length;
        }
      } catch {
        error = true;
      }
      // Saving stays disabled after a failed read or for a zero-length range.
      extractButton.Enabled = !error && chunkLength.Value != 0;
      if (error) {
        MessageBox.Show(this, "Error reading the source file\nor insufficient memory.", "Extract",
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        dump_textBox.Text = "\r\n Error !";
        return;
      }
      // Builds one line per 8 bytes: a 9-digit hex address, the hex bytes, then the characters.
      // For offset 16 and length 10, this gives lines at 000000010 and 000000018; the second line
      // has 2 bytes and 6 padding slots.
      string s = "";
      const int nbytes = 8; // 8 bytes to a ligne
      string separator = "";
      for (int i = 0; i < chunk.Length; i += nbytes) {
        long address = (long)chunkOffset.Value + i;
        s += separator + address.ToString("X9") + "  | ";
        int j;
        for (j = i; j < i + nbytes && j < chunk.Length; j++)
          s += " " + chunk[j].ToString("X2");
        // Pads a short last line with three spaces per missing byte so the text column lines up.
        while (j++ < i + nbytes)
          s += "   ";
        s += "  |  ";
        for (j = i; j < i + nbytes && j < chunk.Length; j++) {
          // Each byte is taken as a code point 0..255, so the text column shows one character per
          // byte.
          char c = char.ConvertFromUtf32(chunk[j])[0];
          // Control characters are shown as a placeholder so line breaks or tabs in the data do
          // not break the layout.
          if (char.IsControl(c))
            s += "▫";
          else
            s += c;
        }
        separator = "\r\n";
      }
      dump_textBox.Text = s;
    }

    private void chunkOffset_ValueChanged(object sender, EventArgs e) {
      // Length is capped at the bytes left after the offset: a 100-byte file at offset 30 allows
      // at most 70.
      long maximum = file_length - (long)chunkOffset.Value;
      // For example, at offset 30 in a 100-byte file, a length of 90 is lowered to 70.
      bool setmax = chunkLength.Value > maximum;
      if (setmax)
        chunkLength.Value = maximum;
      chunkLength.Maximum = maximum;
      // Lowering the length fires chunkLength_ValueChanged, which already rereads, so the read
      // here is skipped to avoid doing it twice.
      if (!setmax) readChunk();
    }

    private void chunkLength_ValueChanged(object sender, EventArgs e) {
        readChunk();
    }

    private void extractButton_Click(object sender, EventArgs e) {
      if (saveChunkFileDialog.ShowDialog(this) == DialogResult.OK) {
        try {
          using (BinaryWriter w = new BinaryWriter(new FileStream(saveChunkFileDialog.FileName, FileMode.Create, FileAccess.Write))) {
            // Save is enabled only after a successful read of a nonzero length, so chunk then
            // matches the range shown.
            w.Write(chunk);
            w.Close();
          }
        } catch {
          MessageBox.Show(this, "Could not write the extracted bytes.", "Extract",
            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    protected override void Dispose(bool disposing) {
      // Releases the designer's component container when present.
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and places the controls, sets the help strings and wires the click and ValueChanged
    /// handlers. Offset, length and Save start disabled until a file is accepted.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
      this.sourceFileName = new TextBox();
      this.sourceFile_button = new Button();
      this.label1 = new Label();
      this.chunkOffset = new NumericUpDown();
      this.chunkLength = new NumericUpDown();
      this.dump_textBox = new TextBox();
      this.extractButton = new Button();
      this.openSourceFileDialog = new OpenFileDialog();
      this.label2 = new Label();
      HelpProvider helpProvider = new HelpProvider();
      this.label3 = new Label();
      this.label4 = new Label();
      this.fileSize_label = new Label();
      this.saveChunkFileDialog = new SaveFileDialog();
      this.label5 = new Label();
      this.chunkOffset.BeginInit();
      this.chunkLength.BeginInit();
      this.SuspendLayout();
      //
      // label1
      //
      this.label1.AutoSize = true;
      this.label1.Location = new Point(12, 51);
      this.label1.Name = "label1";
      this.label1.Size = new Size(60, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Source file:";
      //
      // label2
      //
      this.label2.AutoSize = true;
      this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
      this.label2.ForeColor = Color.Purple;
      this.label2.Location = new Point(19, 13);
      this.label2.Name = "label2";
      this.label2.Size = new Size(493, 16);
      this.label2.TabIndex = 3;
      this.label2.Text = "Extracts a chunk of binary data from a source file into a destination file.";
      //
      // sourceFileName
      //
      this.sourceFileName.BorderStyle =  BorderStyle.FixedSingle;
      helpProvider.SetHelpString(this.sourceFileName, "full path and name of the source file");
      this.sourceFileName.Location = new Point(78, 49);
      this.sourceFileName.Name = "sourceFileName";
      this.sourceFileName.ReadOnly = true;
      helpProvider.SetShowHelp(this.sourceFileName, true);
      this.sourceFileName.Size = new Size(374, 20);
      this.sourceFileName.TabIndex = 1;
      //
      // sourceFile_button
      //
      helpProvider.SetHelpString(this.sourceFile_button, "select the source file");
      this.sourceFile_button.Location = new Point(458, 47);
      this.sourceFile_button.Name = "sourceFile_button";
      helpProvider.SetShowHelp(this.sourceFile_button, true);
      this.sourceFile_button.Size = new Size(60, 23);
      this.sourceFile_button.TabIndex = 0;
      this.sourceFile_button.Text = "Select...";
      this.sourceFile_button.UseVisualStyleBackColor = true;
      this.sourceFile_button.Click += new EventHandler(this.sourceFile_button_Click);
      //
      // chunkOffset
      //
      this.chunkOffset.Enabled = false;
      helpProvider.SetHelpString(this.chunkOffset, "offset from the beginning of the source file where the chunk to extract starts");
      this.chunkOffset.Location = new Point(136, 106);
      this.chunkOffset.Name = "chunkOffset";
      helpProvider.SetShowHelp(this.chunkOffset, true);
      this.chunkOffset.Size = new Size(128, 20);
      this.chunkOffset.TabIndex = 2;
      this.chunkOffset.ValueChanged += new EventHandler(this.chunkOffset_ValueChanged);
      //
      // chunkLength
      //
      this.chunkLength.Enabled = false;
      helpProvider.SetHelpString(this.chunkLength, "length of the chunk to extract");
      this.chunkLength.Location = new Point(405, 106);
      this.chunkLength.Name = "chunkLength";
      helpProvider.SetShowHelp(this.chunkLength, true);
      this.chunkLength.Size = new Size(112, 20);
      this.chunkLength.TabIndex = 3;
      this.chunkLength.ValueChanged += new EventHandler(this.chunkLength_ValueChanged);
      //
      // label3
      //
      this.label3.AutoSize = true;
      this.label3.Location = new Point(13, 108);
      this.label3.Name = "label3";
      this.label3.Size = new Size(117, 26);
      this.label3.TabIndex = 4;
      this.label3.Text = "Extracted chunk offset:\n(bytes)";
      //
      // label4
      //
      this.label4.AutoSize = true;
      this.label4.Location = new Point(279, 108);
      this.label4.Name = "label4";
      this.label4.Size = new Size(120, 26);
      this.label4.TabIndex = 6;
      this.label4.Text = "Extracted chunk length:\n(bytes)";
      //
      // fileSize_label
      //
      this.fileSize_label.AutoSize = true;
      this.fileSize_label.Location = new Point(13, 79);
      this.fileSize_label.Name = "fileSize_label";
      this.fileSize_label.Size = new Size(47, 13);
      this.fileSize_label.TabIndex = 7;
      this.fileSize_label.Text = "File size:";
      //
      // dump_textBox
      //
      this.dump_textBox.BackColor = SystemColors.Window;
      this.dump_textBox.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      helpProvider.SetHelpString(this.dump_textBox, "hexadecimal and ASCII dump of the chunk to extract\n(click inside to update)");
      this.dump_textBox.Location = new Point(78, 150);
      this.dump_textBox.Multiline = true;
      this.dump_textBox.Name = "dump_textBox";
      this.dump_textBox.ReadOnly = true;
      this.dump_textBox.ScrollBars = ScrollBars.Vertical;
      helpProvider.SetShowHelp(this.dump_textBox, true);
      this.dump_textBox.Size = new Size(439, 88);
      this.dump_textBox.TabIndex = 4;
      //
      // extractButton
      //
      this.extractButton.Enabled = false;
      helpProvider.SetHelpString(this.extractButton, "save the extracted chunk to a file");
      this.extractButton.Location = new Point(424, 244);
      this.extractButton.Name = "extractButton";
      helpProvider.SetShowHelp(this.extractButton, true);
      this.extractButton.Size = new Size(75, 23);
      this.extractButton.TabIndex = 5;
      this.extractButton.Text = "Save...";
      this.extractButton.UseVisualStyleBackColor = true;
      this.extractButton.Click += new EventHandler(this.extractButton_Click);
      //
      // label5
      //
      this.label5.AutoSize = true;
      this.label5.Location = new Point(15, 150);
      this.label5.Name = "label5";
      this.label5.Size = new Size(41, 26);
      this.label5.TabIndex = 9;
      this.label5.Text= "Chunk:\ndump";
      //
      // openSourceFileDialog
      //
      this.openSourceFileDialog.FileName = "openFileDialog1";
      this.openSourceFileDialog.Title = "Select the source file";
      //
      // saveChunkFileDialog
      //
      this.saveChunkFileDialog.Title = "Destination file (extracted data)";
      //
      // Form1
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(530, 279);
      this.Controls.Add(this.extractButton);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.dump_textBox);
      this.Controls.Add(this.fileSize_label);
      this.Controls.Add(this.chunkLength);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.chunkOffset);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.sourceFile_button);
      this.Controls.Add(this.sourceFileName);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.HelpButton = true;
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Form1";
      this.Text = "Extract";
      this.chunkOffset.EndInit();
      this.chunkLength.EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
