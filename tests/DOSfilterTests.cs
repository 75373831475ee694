/*
 * Checks DOSfilter, which splits its pattern at '|', trims spaces and quotes from each part, and
 * matches whole names case-insensitively with * and ? as wildcards.
 */
using PAtch;
using Xunit;

namespace Tests
{
	public class DOSfilterTests
	{
		[Fact]
		public void WildcardsMatchWholeNameIgnoringCaseSpacesAndQuotes()
		{
			DOSfilter f = new DOSfilter(" *.bin |\"*.dat\"| a?c.txt ");
			Assert.True(f.Match("x.bin"));
			Assert.True(f.Match("X.BIN"));
			Assert.True(f.Match("y.dat"));
			Assert.True(f.Match("abc.txt"));
			// * may match nothing, so ".bin" passes.
			Assert.True(f.Match(".bin"));
			Assert.False(f.Match("x.bin.bak"));
			Assert.False(f.Match("xbin"));
			// ? stands for exactly one character.
			Assert.False(f.Match("abbc.txt"));
			Assert.False(f.Match("zabc.txt"));
		}

		[Fact]
		public void RegexCharactersAreLiteralAndEmptyFilterMatchesAll()
		{
			DOSfilter f = new DOSfilter("a+b(1)$^{[.x\\");
			Assert.True(f.Match("a+b(1)$^{[.x\\"));
			Assert.False(f.Match("aab1"));
			Assert.False(f.Match("a+b(1)$^{[yx\\"));

			// A blank pattern matches any name here.
			Assert.True(new DOSfilter("").Match("anything"));
			Assert.True(new DOSfilter("   ").Match("anything"));
		}
	}
}
