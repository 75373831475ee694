/*
 * Checks HelpProvider2's mouse help mode, which one form at a time may hold, and how HelpNamespace
 * is stored.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ExtendedHelpProvider;
using Xunit;

namespace Tests
{
	public class HelpProvider2Tests
	{
		[Fact]
		public void OneFormAtATimeHoldsTheMode()
		{
			Ui.Run(() =>
			{
				using (Form first = new Form())
				using (Form second = new Form())
				{
					first.Show();
					second.Show();
					HelpProvider2 help = new HelpProvider2();
					help.MouseContextHelpRequired(first);
					// Repeating the call for the same form is accepted.
					help.MouseContextHelpRequired(first);
					Assert.Throws<ArgumentException>(() => help.MouseContextHelpRequired(second));
					Assert.Same(first, help.LinkedForm);
				}
			});
		}

		[Fact]
		public void RelativeHelpNamespaceIsResolvedAgainstProgramFolder()
		{
			// The base HelpProvider's private field, read by reflection, holds the path actually
			// used.
			FieldInfo resolved = typeof(HelpProvider).GetField("helpNamespace",
				BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
			HelpProvider2 help = new HelpProvider2();

			help.HelpNamespace = "PAtch.chm";
			Assert.Equal("PAtch.chm", help.HelpNamespace);
			// A relative name is reported as set but joined to the program's folder; a rooted path
			// is kept as is.
			Assert.Equal(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PAtch.chm"),
				resolved.GetValue(help));

			string rooted = Path.Combine(Path.GetTempPath(), "x.chm");
			help.HelpNamespace = rooted;
			Assert.Equal(rooted, help.HelpNamespace);
			Assert.Equal(rooted, resolved.GetValue(help));
		}
	}
}
