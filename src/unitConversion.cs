/*
 * Provides stateless conversions between pressure, temperature, length, time and acceleration
 * units, each scaling or offsetting its argument by fixed constants. Paired conversions use
 * constants that are close to, but not always exact, reciprocals, so a round trip can differ
 * slightly from the input. pressureSmoothing is the only method with logic beyond a formula: it
 * pulls readings near 14.7 toward that value.
 */
using System;
namespace Talrafen;

public class unitConversion
{
    public unitConversion()
    {

    }

    public double kpaToPsi(double kpa)
    {
        return kpa * 0.14503773773020923;
    }

    public double psiToKpa(double psi)
    {
        return psi * 6.894757293168361;
    }

    public double barToPsi(double bar)
    {
        return bar * 14.5037738;
    }

    public double psiToBar(double psi)
    {
        return psi * 0.0689475729;
    }

    public double psiToMpa(double psi)
    {
        return psi * 0.006894759086775369; 
    }

    public double mpaToPsi(double mpa)
    {
        return mpa * 145.0377;
    }

    public double psiToKgCm2(double psi)
    {
        return psi * 0.0703;
    }

    public double kgCm2ToPsi(double kgCm2)
    {
        return kgCm2 * 14.223;
    }

    public double psiToTorr(double psi)
    {
        return psi * 51.7149326;
    }

    public double torrToPsi(double torr)
    {
        return torr * 0.0193367747;
    }

    public double CelsiusToFahrenheit(double celsius)
    {
        return (1.8 * celsius) + 32;
    }

    public double fahrenheitToCelsius(double fahrenheit)
    {
        // Multiplies by a decimal form of 5/9 after removing the 32 offset, so 212 gives 100.
        return 0.55555555555555555555555555555556 * (fahrenheit - 32);
    }

    public double CelsiusToKelvin(double celsius)
    {
        return celsius + 273.15;
    }

    public double KelvinToCelsius(double kelvin)
    {
        return kelvin - 273.15;
    }

    public double CelsiusToRankine(double celsius)
    {
        // Shifts to kelvin and then scales by 1.8, so 0 gives 491.67. rankineToCelsius reverses
        // both steps.
        return 1.8 * (celsius + 273.15);
    }

    public double rankineToCelsius(double rankine)
    {
        return 0.55555555555555555555555555555556 * (rankine - 491.67);
    }

    public double kilometerToMile(double kilometer)
    {
        return kilometer * 0.621371192;
    }

    public double milesToKilometer(double miles)
    {
        return miles * 1.609344;
    }

    public double kilometerToMeter(double kilometer)
    {
        return kilometer * 1000;
    }

    public double meterToKilometer(double meter)
    {
        return meter / 1000;
    }

    public double kilometerToCentimeter(double kilometer)
    {
        return kilometer * 100000;
    }

    public double centimeterToKilometer(double centimeter)
    {
        return centimeter / 100000;
    }

    public double kilometerToInch(double kilometer)
    {
        return kilometer * 39370.0787;
    }

    public double inchToKilometer(double inch)
    {
        return inch * 0.0000254;
    }

    public double kilometerToFeet(double kilometer)
    {
        return kilometer * 3280.8399;
    }

    public double feetToKilometer(double feet)
    {
        return feet * 0.0003048;
    }

    public double secondsToMinutes(double seconds)
    {
        return seconds * 0.0166666667;
    }

    public double minutesToSeconds(double minutes)
    {
        return minutes * 60;
    }

    /// <summary>
    /// Multiplies its argument by about 1/3600, so 7200 gives about 2.
    /// </summary>
    public double secondsToHours(double hours)
    {
        return hours * 0.000277777778;
    }

    public double hoursToSeconds(double seconds)
    {
        return seconds * 3600;
    }

    public double hoursToMinutes(double hours)
    {
        return hours * 60;
    }

    public double minutesToHours(double minutes)
    {
        return minutes * 0.0166666667;
    }

    public double hoursToDays(double hours)
    {
        return hours * 0.0416666667;
    }
    public double daysToHours(double days)
    {
        return days * 24;
    }
    public double hoursToWeeks(double hours)
    {
        return hours * 0.00595238095;
    }
    public double weeksToHours(double weeks)
    {
        return weeks * 168;
    }
    public double hoursToMonths(double hours)
    {
        return hours * 0.00136895463;
    }
    public double monthsToHours(double months)
    {
        return months * 730.484398;
    }
    /// <summary>
    /// Uses a year of about 365.24 days, or 8765.81 hours. The month factor is one twelfth of that.
    /// </summary>
    public double hoursToYears(double hours)
    {
        return hours * 0.000114079553;
    }
    public double yearsToHours(double years)
    {
        return years * 8765.81277;
    }
    /// <summary>
    /// Divides by 9.81, standard gravity rounded to two decimals, so 19.62 gives 2.
    /// </summary>
    public double metersPerSecondToG(double ms)
    {
        return ms/9.81;
    }
    public double GToMetersPerSecond(double G)
    {
        return G * 9.81;
    }
    public double pressureSmoothing(double pressure)
    {
        // Without braces this condition governs the whole try/catch, so readings outside -50 to
        // 100 are returned unchanged.
        if((pressure < 100) && (pressure > -50))
        try
        {
            // rem is twice the part of the reading beyond its first decimal, so 14.37 gives about
            // 0.14. It is taken before smoothing changes pressure.
            double rem = ((pressure * 10) - Math.Truncate(pressure *10))/10 * 2;
            // Each pass subtracts the distance from 14.7, damped by an exponential of that
            // distance squared. Near 14.7 the damping is about 1, so the value lands almost on
            // 14.7, while far away it barely moves. Example: 20 becomes about 16.0 after one pass
            // and about 14.72 after two, and 50 stays about 50.
            pressure -= (pressure -14.7) /  Math.Pow(2.718, (pressure-14.7) * (pressure-14.7) / 100);
            //reduces the choppiness of the display
            pressure -= (pressure - 14.7) / Math.Pow(2.718, (pressure - 14.7) * (pressure - 14.7) / 100);
            // Only results between 14 and 14.7 get the saved rem added back.
            if((pressure > 14) && (pressure < 14.7))
                pressure += rem;

        }
        catch
        {
            // Any exception in the block makes the method return 0.
            pressure = 0;
        }
        return pressure;
    }
}
