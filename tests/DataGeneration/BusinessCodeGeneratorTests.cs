using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Generators.MySql;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Generators;
using Devart.SytaTor.DataGeneration.MySql.Generators.Base;
using Devart.SytaTor.DataGeneration.Options;
using Xunit;

namespace Tests.DataGeneration
{
  public class BusinessCodeGeneratorTests
  {
    private const string VinCharacters = "0123456789ABCDEFGHJKLMNPRSTUVWXYZ";
    private const string VinValues = "012345678912345678123457923456789";

    internal static readonly Dictionary<string, Tuple<Func<IGeneratorOptions, DataGenerator<string>>, Func<string, bool>>> Generators = new Dictionary<string, Tuple<Func<IGeneratorOptions, DataGenerator<string>>, Func<string, bool>>>
    {
      { "ISBN", Code(o => new MySqlISBNGenerator(o), IsIsbn10) },
      { "ISBN13", Code(o => new MySqlISBN13Generator(o), v => Regex.IsMatch(v, "^97[89]\\d{10}$") && IsGs1(v)) },
      { "ISMN", Code(o => new MySqlISMNGenerator(o), v => Regex.IsMatch(v, "^M\\d{9}$") && IsGs1("979" + v.Replace('M', '0'))) },
      { "ISMN13", Code(o => new MySqlISMN13Generator(o), v => Regex.IsMatch(v, "^9790\\d{9}$") && IsGs1(v)) },
      { "ISSN", Code(o => new MySqlISSNGenerator(o), IsIssn) },
      { "ISSN13", Code(o => new MySqlISSN13Generator(o), v => Regex.IsMatch(v, "^977\\d{10}$") && IsGs1(v)) },
      { "NHS", Code(o => new MySqlNHSGenerator(o), IsNhs) },
      { "SEDOL", Code(o => new MySqlSEDOLGenerator(o), IsSedol) },
      { "UPC", Code(o => new MySqlUPCGenerator(o), v => Regex.IsMatch(v, "^\\d{12}$") && IsGs1(v)) },
      { "EAN13", Code(o => new MySqlEAN13Generator(o), v => Regex.IsMatch(v, "^\\d{13}$") && IsGs1(v)) },
      { "CUSIP", Code(o => new MySqlCUSIPGenerator(o), IsCusip) },
      { "IMEI", Code(o => new MySqlIMEIGenerator(o), v => Regex.IsMatch(v, "^\\d{15}$") && IsLuhn(v)) },
      { "IMEISV", Code(o => new MySqlIMEISVGenerator(o), v => Regex.IsMatch(v, "^\\d{16}$") && !v.EndsWith("99")) },
      { "IMO", Code(o => new MySqlIMOGenerator(o), IsImo) },
      { "ABA", Code(o => new MySqlAbaRtnGenerator(o), IsAbaRtn) },
      { "CreditCard", Code(o => new MySqlCreditCardGenerator(o), IsCreditCard) },
      { "CreditCardType", Code(o => new MySqlCreditCardTypeGenerator(o), v => new[] { "Visa", "MasterCard", "American Express", "Discover", "JCB", "Diners Club" }.Contains(v)) },
      { "PostTrackingNumber", Code(o => new MySqlPostTrackingNumberGenerator(o), IsS10) },
      { "VIN", Code(o => new MySqlVINGenerator(o), IsVin) }
    };

    public static IEnumerable<object[]> GeneratorNames
    {
      get { return Generators.Keys.Select(k => new object[] { k }); }
    }

    private static Tuple<Func<IGeneratorOptions, DataGenerator<string>>, Func<string, bool>> Code(Func<IGeneratorOptions, DataGenerator<string>> create, Func<string, bool> isValid)
    {
      return Tuple.Create(create, isValid);
    }

    private static List<string> Generate(string name, int seed, int count, bool unique = false)
    {
      DataGenerator<string> generator = Generators[name].Item1(new StringGeneratorOptions { SeedValue = seed, Unique = unique });
      return Enumerable.Range(0, count).Select(i => (string)generator.Generate(null)).ToList();
    }

    private static int[] DigitsOf(string value)
    {
      return value.Select(c => c - '0').ToArray();
    }

    private static bool IsGs1(string value)
    {
      int[] d = DigitsOf(value);
      return d.AsEnumerable().Reverse().Select((v, i) => v * (i % 2 == 0 ? 1 : 3)).Sum() % 10 == 0;
    }

    private static bool IsLuhn(string value)
    {
      return DigitsOf(value).AsEnumerable().Reverse().Select((v, i) => i % 2 == 0 ? v : v * 2 > 9 ? v * 2 - 9 : v * 2).Sum() % 10 == 0;
    }

    private static bool IsIsbn10(string value)
    {
      return Regex.IsMatch(value, "^\\d{9}[\\dX]$") && value.Select((c, i) => (c == 'X' ? 10 : c - '0') * (10 - i)).Sum() % 11 == 0;
    }

    private static bool IsIssn(string value)
    {
      string code = value.Replace("-", string.Empty);
      return Regex.IsMatch(value, "^\\d{4}-\\d{3}[\\dX]$") && code.Select((c, i) => (c == 'X' ? 10 : c - '0') * (8 - i)).Sum() % 11 == 0;
    }

    private static bool IsNhs(string value)
    {
      if (!Regex.IsMatch(value, "^\\d{10}$"))
        return false;
      int check = 11 - DigitsOf(value).Take(9).Select((v, i) => v * (10 - i)).Sum() % 11;
      return check != 10 && check % 11 == value[9] - '0';
    }

    private static bool IsSedol(string value)
    {
      int[] weights = { 1, 3, 1, 7, 3, 9, 1 };
      return Regex.IsMatch(value, "^[0-9B-DF-HJ-NP-TV-Z]{6}\\d$") && value.Select((c, i) => (char.IsDigit(c) ? c - '0' : c - 'A' + 10) * weights[i]).Sum() % 10 == 0;
    }

    private static bool IsCusip(string value)
    {
      if (!Regex.IsMatch(value, "^[0-9A-Z]{8}\\d$"))
        return false;
      int sum = value.Take(8).Select((c, i) => (char.IsDigit(c) ? c - '0' : c - 'A' + 10) * (i % 2 == 1 ? 2 : 1)).Sum(v => v / 10 + v % 10);
      return (10 - sum % 10) % 10 == value[8] - '0';
    }

    private static bool IsImo(string value)
    {
      return Regex.IsMatch(value, "^IMO \\d{7}$") && DigitsOf(value.Substring(4, 6)).Select((v, i) => v * (7 - i)).Sum() % 10 == value[10] - '0';
    }

    private static bool IsAbaRtn(string value)
    {
      if (!Regex.IsMatch(value, "^(0[1-9]|1[0-2]|2[1-9]|3[0-2]|6[1-9]|7[0-2]|80)\\d{7}$"))
        return false;
      int[] d = DigitsOf(value);
      return (3 * (d[0] + d[3] + d[6]) + 7 * (d[1] + d[4] + d[7]) + d[2] + d[5] + d[8]) % 10 == 0;
    }

    private static bool IsCreditCard(string value)
    {
      return IsLuhn(value) && (Regex.IsMatch(value, "^4\\d{15}$") || Regex.IsMatch(value, "^(5[1-5]|222[1-9]|22[3-9]\\d|2[3-6]\\d\\d|27[01]\\d|2720)\\d{12,14}$") && value.Length == 16
        || Regex.IsMatch(value, "^3[47]\\d{13}$") || Regex.IsMatch(value, "^(6011|65)\\d+$") && value.Length == 16 || Regex.IsMatch(value, "^35(2[89]|[3-8]\\d)\\d{12}$") || Regex.IsMatch(value, "^36\\d{12}$"));
    }

    private static bool IsS10(string value)
    {
      if (!Regex.IsMatch(value, "^[A-Z]{2}\\d{9}[A-Z]{2}$"))
        return false;
      int check = 11 - DigitsOf(value.Substring(2, 8)).Zip(new[] { 8, 6, 4, 2, 3, 5, 9, 7 }, (v, w) => v * w).Sum() % 11;
      return (check == 10 ? 0 : check == 11 ? 5 : check) == value[10] - '0';
    }

    private static bool IsVin(string value)
    {
      int[] weights = { 8, 7, 6, 5, 4, 3, 2, 10, 0, 9, 8, 7, 6, 5, 4, 3, 2 };
      if (!Regex.IsMatch(value, "^[0-9A-HJ-NPR-Z]{17}$"))
        return false;
      int check = value.Select((c, i) => (VinValues[VinCharacters.IndexOf(c)] - '0') * weights[i]).Sum() % 11;
      return (check == 10 ? 'X' : (char)('0' + check)) == value[8];
    }

    [Fact]
    public void ValidatorsAcceptPublishedCodes()
    {
      Assert.True(IsIsbn10("080442957X") && IsGs1("9780306406157") && IsIssn("0378-5955") && IsGs1("9771144875007"));
      Assert.True(IsNhs("9434765919") && IsSedol("B0YBKJ7") && IsCusip("037833100") && IsLuhn("490154203237518"));
      Assert.True(IsImo("IMO 9074729") && IsAbaRtn("111000025") && IsCreditCard("4111111111111111") && IsS10("RR473124829GB"));
      Assert.True(IsVin("1M8GDM9AXKP042788") && IsGs1("9790230671187") && IsGs1("036000291452"));
    }

    [Theory]
    [MemberData(nameof(GeneratorNames))]
    public void BusinessCodesHaveValidCheckDigitsAndFollowTheSeed(string name)
    {
      List<string> values = Generate(name, 17, 500);

      Assert.All(values, v => Assert.True(Generators[name].Item2(v), name + ": " + v));
      Assert.Equal(values, Generate(name, 17, 500));
      Assert.NotEqual(values, Generate(name, 18, 500));
      Assert.True(values.Distinct().Count() > (name == "CreditCardType" ? 5 : 450));
    }

    [Fact]
    public void UniqueModeGivesDistinctCodesOrTheCollisionError()
    {
      Assert.Equal(2000, Generate("VIN", 3, 2000, true).Distinct().Count());
      Assert.Equal(2000, Generate("ISSN", 3, 2000, true).Distinct().Count());
      DataGenerator<string> types = new MySqlCreditCardTypeGenerator(new StringGeneratorOptions { SeedValue = 3, Unique = true });
      Enumerable.Range(0, 6).ToList().ForEach(i => types.Generate(null));
      Assert.Throws<InvalidOperationException>(() => types.Generate(null));
    }
  }
}
