/*
 * Stand-in for the validators of Velvario.MPPPCL, a library that no package registry serves. They
 * parse what a person types into the duration, lag and units spin boxes: a number, then a unit of
 * time, a material label or a percent sign. Bad input throws FormatException with a message meant
 * for the person who typed it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Velvario.MPPPCL.Mpp;

namespace Velvario.MPPPCL.support.Validators
{
    /// <summary>
    /// The language of the validators' messages; they are written in English.
    /// </summary>
    public enum Lang
    {
        English
    }

    public interface IValidator
    {
        Duration GetValidatedUserInput(string userInput);
    }

    internal static class NumberInput
    {
        private static readonly Regex Pattern = new Regex(@"^\s*(-?\d+(?:\.\d+)?)\s*(.*?)\s*$");

        /// <summary>
        /// Splits "2.5 days" into 2.5 and "days"; the number is read with a dot for decimals.
        /// </summary>
        public static float Parse(string userInput, bool allowNegative, out string rest)
        {
            Match match = Pattern.Match(userInput ?? "");
            if (!match.Success)
            {
                throw new FormatException("\"" + userInput + "\" does not start with a number.");
            }

            float number = float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            if (number < 0 && !allowNegative)
            {
                throw new FormatException("The number cannot be negative.");
            }

            rest = match.Groups[2].Value;
            return number;
        }
    }

    /// <summary>
    /// Parses a duration such as "3 days", "2.5 hrs", "4w" or "5 d?" (a trailing "?" marks an
    /// estimate). A bare number gives a unit with no names.
    /// </summary>
    public class DurationValidator : IValidator
    {
        private static readonly Dictionary<string, DurationTimeUnits> UnitsByName = new Dictionary<string, DurationTimeUnits>(StringComparer.OrdinalIgnoreCase);

        private readonly bool m_AllowNegative;

        static DurationValidator()
        {
            AddUnit("minute", "minutes", "m", "min", "mins");
            AddUnit("hour", "hours", "h", "hr", "hrs");
            AddUnit("day", "days", "d", "dy", "dys");
            AddUnit("week", "weeks", "w", "wk", "wks");
            AddUnit("month", "months", "mo", "mon", "mons");
        }

        private static void AddUnit(string singular, string plural, params string[] abbreviations)
        {
            var unit = new DurationTimeUnits(singular, plural);
            UnitsByName[singular] = unit;
            UnitsByName[plural] = unit;
            foreach (string abbreviation in abbreviations)
            {
                UnitsByName[abbreviation] = unit;
            }
        }

        public DurationValidator(MPPFile file) : this(false)
        {
        }

        protected DurationValidator(bool allowNegative)
        {
            m_AllowNegative = allowNegative;
        }

        public Duration GetValidatedUserInput(string userInput)
        {
            string unitName;
            float time = NumberInput.Parse(userInput, m_AllowNegative, out unitName);
            unitName = unitName.TrimEnd('?').TrimEnd();

            if (unitName == "")
            {
                return new Duration(time, new DurationTimeUnits(null, null));
            }

            DurationTimeUnits unit;
            if (!UnitsByName.TryGetValue(unitName, out unit))
            {
                throw new FormatException("\"" + unitName + "\" is not a unit of time. Use minutes, hours, days, weeks or months.");
            }
            return new Duration(time, unit);
        }
    }

    /// <summary>
    /// Parses a lag the way DurationValidator parses a duration, except that a lag may be
    /// negative (a lead), as in "-2 days".
    /// </summary>
    public class LagValidator : DurationValidator
    {
        public LagValidator(MPPFile file) : base(true)
        {
        }
    }

    /// <summary>
    /// Parses resource units: a material amount ("5 tons" or "5") or a work percentage ("50%" or
    /// "50").
    /// </summary>
    public class UnitsValidator
    {
        public UnitsValidator(Lang lang)
        {
        }

        public UnitsValidator(string materialLabel, Lang lang)
        {
            MaterialLabel = materialLabel;
        }

        public string MaterialLabel { get; set; }

        public float GetValidatedUserInputForMaterial(string userInput)
        {
            string label;
            float amount = NumberInput.Parse(userInput, false, out label);
            if (label != "" && !string.Equals(label, MaterialLabel, StringComparison.OrdinalIgnoreCase))
            {
                throw new FormatException("\"" + label + "\" is not the material label \"" + MaterialLabel + "\".");
            }
            return amount;
        }

        public float GetValidatedUserInputForWork(string userInput)
        {
            string sign;
            float amount = NumberInput.Parse(userInput, false, out sign);
            if (sign != "" && sign != "%")
            {
                throw new FormatException("\"" + sign + "\" is not a percent sign.");
            }
            return amount;
        }
    }
}
