/*
 * Runs the program end to end, feeding button titles as console lines and comparing every printed
 * display, including the one shown before any tap.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace CalcMe
{
	public class CalcMeTests
	{
		// Taps button titles through the program's own start and compares each display it prints.
		[Theory]
		[InlineData ("", "0")]
		[InlineData ("0 5 . 2 . 7", "0 0 5 5. 5.2 5.2 5.27")]
		[InlineData ("2 + 3 * 4 = =", "0 2 2 3 5 4 20 20")]
		[InlineData ("2 + + 3 * - 1 =", "0 2 2 2 3 5 5 1 4")]
		[InlineData ("9 - 5 ^ 3 / 8 mod 3 =", "0 9 9 5 4 3 64 8 8 3 2")]
		[InlineData ("4 1/x sqrt 1 0 0 log 1 exp ln 0 cos sin pi tg", "0 4 0.25 0.5 1 10 100 2 1 2.718281828459045 1 0 1 0.8414709848078965 3.141592653589793 -1.2246467991473532E-16")]
		[InlineData ("7 + 2 C 3 =", "0 7 7 2 0 3 3")]
		public void TappedButtonsShowDisplays (string taps, string shown)
		{
			// Fixes number formatting such as "5.2" and "E-16", whatever the machine's locale.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			var output = new StringWriter ();
			// Puts one title on each line; an empty taps string gives no lines, leaving only the
			// first display.
			Console.SetIn (new StringReader (taps.Replace (' ', '\n')));
			Console.SetOut (output);
			typeof (Application).Assembly.EntryPoint.Invoke (null, new object[] { new string[0] });
			// Splitting on newlines and dropping empty entries turns the printed lines into one
			// space-separated string.
			Assert.Equal (shown, string.Join (" ", output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries)));
		}
	}
}
