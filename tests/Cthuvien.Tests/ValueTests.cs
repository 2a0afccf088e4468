/*
 * Pins the value and text helpers to worked inputs: rounding, type codes, alphabet index, date
 * checks, list parsing, number extraction, serial increments and code-list matching.
 */
using System;
using Cthuvien;
using Xunit;

public class ValueTests
{
    [Fact]
    public void Number_date_and_type_helpers()
    {
        // ROUNDN is expected to round halves away from zero: 2.345 gives 2.35, -2.345 gives -2.35
        // and 12.5 gives 13.
        Assert.Equal(2.35, Helpers.ROUNDN(2.345, 2));
        Assert.Equal(-2.35, Helpers.ROUNDN(-2.345, 2));
        Assert.Equal(13, Helpers.ROUNDN(12.5, 0));
        Assert.Equal(0, Helpers.ROUNDN(0, 2));

        Assert.Equal(typeof(DateTime), Helpers.TypeForCode('D'));
        Assert.Equal(typeof(double), Helpers.TypeForCode('N'));
        Assert.Equal(typeof(int), Helpers.TypeForCode('I'));
        Assert.Equal(typeof(bool), Helpers.TypeForCode('B'));
        // 'D', 'N', 'I' and 'B' map to types, and any other code, like 'X', gives string.
        Assert.Equal(typeof(string), Helpers.TypeForCode('X'));

        Assert.Equal("a", Helpers.AlphabetChar(0));
        Assert.Equal("n", Helpers.AlphabetChar(13));
        // Indexes 0 to 13 give "a" to "n"; 14 throws.
        Assert.Throws<ArgumentOutOfRangeException>(() => Helpers.AlphabetChar(14));

        Assert.True(Helpers.Fb_NGAY_TRANG(null));
        Assert.True(Helpers.Fb_NGAY_TRANG("  /  /    "));
        Assert.False(Helpers.Fb_NGAY_TRANG("01/01/2024"));
        // One year after 29/02/2024 has no 29 February, so the day falls back to 28/02/2025.
        Assert.Equal("28/02/2025", Helpers.Fs_NGAY_NAM("29/02/2024"));

        Assert.True(Helpers.Fb_CO_TRANG(new[] { "a", " ", "b" }));
        // True when any element is blank; an empty array has none.
        Assert.False(Helpers.Fb_CO_TRANG(new string[0]));
        // Splits on commas, trims and appends "=", the "column=" form that Fobj_TRA and Fi_KTRA
        // put before their parameter.
        Assert.Equal(new[] { "ma=", "ten=" }, Helpers.Fs_THEM_BANG("ma, ten"));
    }

    [Fact]
    public void Text_helpers()
    {
        Assert.True(StringHelpers.P_KTRA_ASCII("abc"));
        Assert.False(StringHelpers.P_KTRA_ASCII("tháng"));
        Assert.Equal("", StringHelpers.NullToEmpty(null));
        // Whitespace-only text counts as empty and gets the default, while NullToEmptyTrimEnd
        // keeps leading spaces.
        Assert.Equal("x", StringHelpers.NullToDefault("  ", "x"));
        Assert.Equal(" a", StringHelpers.NullToEmptyTrimEnd(" a  "));
        Assert.Equal("ab", StringHelpers.StripDigits("a1b2"));

        // Keeps the digits, the first '-' and the first '.', so "ab-12.3.4" becomes "-12.34". With
        // both flags false only the digits remain, "-0.0" shrinks to "0", and text with no digit
        // gives "".
        Assert.Equal("-12.34", StringHelpers.ExtractNumber("ab-12.3.4", true, true));
        Assert.Equal("1234", StringHelpers.ExtractNumber("-12.34", false, false));
        Assert.Equal("0", StringHelpers.ExtractNumber("-0.0", true, true));
        Assert.Equal("", StringHelpers.ExtractNumber("abc", true, true));
        Assert.Equal("", StringHelpers.ExtractNumber("a.b", true, true));
        Assert.Equal(-12.5, StringHelpers.ExtractNumberValue("-12.5", true, true));
        // ExtractNumberValue throws when there are no digits, while CSO_SO gives 0.
        Assert.Throws<FormatException>(() => StringHelpers.ExtractNumberValue("abc", true, true));

        // Adds one to the last run of digits and keeps its width, so "009" becomes "010". Text
        // with no digits gets "1" appended, except "", which stays "".
        Assert.Equal("AB010X", StringHelpers.Fs_HOI_SERI("AB009X"));
        Assert.Equal("10", StringHelpers.Fs_HOI_SERI("9"));
        Assert.Equal("AB1", StringHelpers.Fs_HOI_SERI("AB"));
        Assert.Equal("", StringHelpers.Fs_HOI_SERI(""));
        Assert.Equal("1", StringHelpers.Fs_HOI_SERI("  "));

        Assert.True(StringHelpers.CodeInList("a,b", "B"));
        // Items are matched whole and ignoring case but are not trimmed, so "A, B" does not
        // contain "B".
        Assert.False(StringHelpers.CodeInList("A, B", "B"));
        Assert.False(StringHelpers.CodeInList("", "B"));
        Assert.True(StringHelpers.CodeContainedIn("XAB,C", "ab"));
        Assert.False(StringHelpers.CodeContainedIn("XAB,C", "D"));
        Assert.True(StringHelpers.CodeStartsWithAny("AB,CD", "cdx"));
        Assert.False(StringHelpers.CodeStartsWithAny("AB", "XAB"));
        // An empty item in the list, as in "A,,B", is a prefix of every code.
        Assert.True(StringHelpers.CodeStartsWithAny("A,,B", "ZZ"));
    }
}
