namespace Devart.SytaTor.Oracle
{
  public static class OracleDataGeneratorRes
  {
    public static string IntervalDistributionView_gcDistribution_Text
    {
      get { return "Value distribution"; }
    }

    public static string IntervalDistributionView_lbIncrementBy_Text
    {
      get { return "Increment by"; }
    }

    public static string IntervalDistributionView_lbMonthSequental_Text
    {
      get { return "months"; }
    }

    public static string IntervalDistributionView_lbYear_Text
    {
      get { return "years"; }
    }

    public static string IntervalDistributionView_rbRandom_Properties_Caption
    {
      get { return "Random by timestamp"; }
    }

    public static string IntervalDistributionView_rbSeed_Properties_Caption
    {
      get { return "Random by seed"; }
    }

    public static string IntervalDistributionView_rbSequental_Properties_Caption
    {
      get { return "Sequential"; }
    }

    public static string OracleNumericGeneratorView_lbMax_Text
    {
      get { return "Max:"; }
    }

    public static string OracleNumericGeneratorView_lbMin_Text
    {
      get { return "Min:"; }
    }

    public static string OracleNumericGeneratorView_lbResult_Text
    {
      get { return "Stored as"; }
    }

    public static string OracleNumericGeneratorView_lbValue_Text
    {
      get { return "Value"; }
    }

    public static string YMIntervalGeneratorView_chkMonthRandom_Properties_Caption
    {
      get { return "Randomize months"; }
    }

    public static string YMIntervalGeneratorView_chkYearRandom_Properties_Caption
    {
      get { return "Randomize years"; }
    }

    public static string YMIntervalGeneratorView_lbMaxValue1_Text
    {
      get { return "Max:"; }
    }

    public static string YMIntervalGeneratorView_lbMinValue1_Text
    {
      get { return "Min:"; }
    }

    public static string YMIntervalGeneratorView_lbMonth_Text
    {
      get { return "Months"; }
    }

    public static string YMIntervalGeneratorView_lbYear_Text
    {
      get { return "Years"; }
    }
  }
}
