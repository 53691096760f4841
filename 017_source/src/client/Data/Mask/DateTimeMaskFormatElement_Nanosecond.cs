using System;
using System.Globalization;
using DevExpress.Data.Mask;

namespace Devart.Shell.UI.Data.Mask;

/// <summary>
/// Represents a simple date and time nanosecond numeric format.
/// </summary>
public class DateTimeMaskFormatElement_Nanosecond : DateTimeNumericRangeFormatElementEditable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DateTimeMaskFormatElement_Nanosecond"/> class.
    /// </summary>
    /// <param name="mask">Fraction-of-second format of 4 to 7 digits, depending on a mask length.</param>
    /// <param name="dateTimeFormatInfo">A <see cref="DateTimeFormatInfo"/> object that contains culture-specific information about the format of the date and time information.</param>
    /// <exception cref="ArgumentException"><paramref name="mask"/> length is less than 4.</exception>
    public DateTimeMaskFormatElement_Nanosecond(string mask, DateTimeFormatInfo dateTimeFormatInfo)
        : base(mask, dateTimeFormatInfo, DateTimePart.Time) 
    {
        if (mask.Length < 4)
            throw new ArgumentException("For milliseconds precision use 'DateTimeMaskFormatElement_Millisecond'.", "mask");
    }

    /// <inheritdoc />
    public override DateTimeElementEditor CreateElementEditor(DateTime editedDateTime)
    {
        var editedDateTimeSeconds = new DateTime(editedDateTime.Year, editedDateTime.Month, editedDateTime.Day,
            editedDateTime.Hour, editedDateTime.Minute, editedDateTime.Second);

        int currentValue = (int)((editedDateTime.Ticks - editedDateTimeSeconds.Ticks) / GetRoundNanoDivisor());
        return new DateTimeNumericRangeElementEditor(currentValue, 0, GetMaximumValue(),
            Mask.Length, Mask.Length);
    }

    private int GetMaximumValue()
    {
        switch (Mask.Length)
        {
            case 4: 
                return 9999;
            case 5:
                return 99999;
            case 6: 
                return 999999;
            default: 
                return 9999999;
        }
    }

    private long GetRoundNanoDivisor()
    {
        switch (Mask.Length)
        {
            case 4:
                return 1000;
            case 5:
                return 100;
            case 6: 
                return 10;
            default: 
                return 1;
        }
    }

    /// <inheritdoc />
    public override DateTime ApplyElement(int result, DateTime editedDateTime)
    {
        var editedDateTimeSeconds = new DateTime(editedDateTime.Year, editedDateTime.Month, editedDateTime.Day,
            editedDateTime.Hour, editedDateTime.Minute, editedDateTime.Second);

        return editedDateTimeSeconds.AddTicks(result * GetRoundNanoDivisor());
    }
}
