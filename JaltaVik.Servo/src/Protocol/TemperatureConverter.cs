using System;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 温度ADC值与摄氏度的换算. The sensor is taken as a standard NTC thermistor (10 kΩ at 25 °C,
    /// B = 3435 K) at the low side of a 10 kΩ divider, read by a 12-bit ADC, so a hotter servo
    /// gives a smaller ADC value. AdcToDegree and DegreeToAdc are inverse of each other.
    /// </summary>
    public static class TemperatureConverter
    {
        private const double NominalResistance = 10000.0;   // Ω at 25 °C
        private const double NominalKelvin = 298.15;        // 25 °C
        private const double BetaValue = 3435.0;            // K
        private const double SeriesResistance = 10000.0;    // Ω, the divider's upper resistor
        private const int AdcMaximum = 4095;                // 12-bit full scale
        private const double KelvinOffset = 273.15;

        /// <summary>ADC value to whole degrees Celsius.</summary>
        public static int AdcToDegree(ushort adc)
        {
            // 0 and full scale have no finite temperature; take the nearest readable value.
            int value = Math.Min(Math.Max((int)adc, 1), AdcMaximum - 1);
            double resistance = SeriesResistance * value / (AdcMaximum - value);
            double kelvin = 1.0 / (1.0 / NominalKelvin + Math.Log(resistance / NominalResistance) / BetaValue);
            return (int)Math.Round(kelvin - KelvinOffset);
        }

        /// <summary>Degrees Celsius to the ADC value.</summary>
        public static int DegreeToAdc(int degree)
        {
            double kelvin = degree + KelvinOffset;
            double resistance = NominalResistance * Math.Exp(BetaValue * (1.0 / kelvin - 1.0 / NominalKelvin));
            return (int)Math.Round(AdcMaximum * resistance / (resistance + SeriesResistance));
        }
    }
}
