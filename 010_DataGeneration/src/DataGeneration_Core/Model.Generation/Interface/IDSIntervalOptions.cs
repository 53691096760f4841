/*
 * Declares generation options combining inherited time and time-fraction settings with a settable
 * day range, read-only allowed day limits and a flag for randomizing the day.
 */
namespace Devart.SytaTor.DataGeneration.Oracle.Interfaces
{
    public interface IDSIntervalOptions : DataGeneration.Interfaces.ITimeOptions, DataGeneration.Interfaces.ITimeFractionOptions
    {
        int MinDay { get; set; }
        int MaxDay { get; set; }
        int MinAllowedDay { get;}
        int MaxAllowedDay { get;}
        bool IsRandomizeDay { get; set; }
    }
}
