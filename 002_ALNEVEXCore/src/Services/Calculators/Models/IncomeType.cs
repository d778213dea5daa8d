/*
 * Provides a closed set of income types as named singletons. Each private constructor registers
 * its instance by name, the explicit string cast looks names up, and ToString returns the name.
 */
using System;
using System.Collections.Generic;

namespace ALNEVEX.Core.Services.Calculators.Models
{
    public sealed class IncomeType
    {
        /// <summary>
        /// Must stay declared above Gross and Net. Static initializers run in textual order, and
        /// the constructor writes into this dictionary.
        /// </summary>
        private static readonly Dictionary<string, IncomeType> _instances = new Dictionary<string, IncomeType>();

        public static readonly IncomeType Gross = new IncomeType(1, "bruttonetto_familienbonus");
        public static readonly IncomeType Net = new IncomeType(2, "nettobrutto_familienbonus");

        private readonly string _name;
        private readonly int _value;

        private IncomeType(int value, string name)
        {
            _value = value;
            _name = name;
            _instances[name] = this;
        }

        public override string ToString()
        {
            return _name;
        }

        public static explicit operator IncomeType(string name)
        {
            IncomeType result;
            if (_instances.TryGetValue(name, out result))
                return result;

            // An unknown name throws InvalidCastException. A null name makes TryGetValue throw
            // ArgumentNullException instead.
            throw new InvalidCastException();
        }

        public static IEnumerable<IncomeType> GetEntries()
        {
            return _instances.Values;
        }


    }
}
