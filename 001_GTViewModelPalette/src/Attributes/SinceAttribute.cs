/*
 * Class attribute storing a year, month and day. Added builds a new DateTime on each read, so an
 * invalid date throws only when Added is read.
 */
using System;

namespace GTViewModelPalette.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public class SinceAttribute : Attribute
{
    private readonly int _year, _month, _day;


    public SinceAttribute(int year, int month, int day)
    {
        _year = year;
        _month = month;
        _day = day;
    }

    public DateTime Added => new DateTime(_year, _month, _day);
}
