/*
 * Represents an age check in one of three forms, held as an integer kind plus a single condition
 * object: a minimum age, a country-based full-age rule or a date of birth. The public constructors
 * build each form directly. FromCondition rebuilds one from a generic condition through a
 * CertificateReader. The typed getters return the condition only when the kind matches.
 */
using System;

namespace App.Charting
{
    internal sealed class AgeRestriction : AdapterBase, ICertificateStore
    {
        /// <summary>
        /// Set to 0, 1 or 2 by the public constructors and read back through Type as AgeCheckType
        /// in that order; it decides which getter returns the condition.
        /// </summary>
        private readonly int kind;
        private readonly AdapterBase condition;

        /// <summary>
        /// Used only by FromCondition, where both kind and condition come from a parsed reader.
        /// </summary>
        private AgeRestriction(int kind, AdapterBase condition)
        {
            this.kind = kind;
            this.condition = condition;
        }

        public AgeRestriction(int minimumAge)
        {
            this.kind = 0;
            this.condition = NumberWrapper.zvd(minimumAge);
        }

        public AgeRestriction(bool isStrict, string countryCode)
        {
            // Exactly two characters are required: "DE" passes, while "DEU" or "" throws before
            // anything is built.
            if (countryCode.Length != 2)
            {
                throw new ArgumentException(Localizer.vqk(2071142922u), Localizer.vqk(2071142957u));
            }

            TextValue2 countryValue = new TextValue2(countryCode, true);
            FilterResolver resolver;
            // Strict mode uses the one-argument resolver; otherwise FlagState.pfv is passed as
            // well.
            if (isStrict)
            {
                resolver = new FilterResolver(countryValue);
            }
            else
            {
                resolver = new FilterResolver(FlagState.pfv, countryValue);
            }

            this.kind = 1;
            this.condition = resolver;
        }

        public AgeRestriction(Projection dateOfBirth)
        {
            this.kind = 2;
            this.condition = dateOfBirth ?? throw new ArgumentNullException(Localizer.vqk(2071143384u));
        }

        public static AgeRestriction FromCondition(AdapterBase condition)
        {
            if (condition == null)
            {
                throw new ArgumentNullException(Localizer.vqk(2071143383u));
            }

            // An existing instance is returned as is.
            if (condition is AgeRestriction result)
            {
                return result;
            }

            CertificateReader reader = CertificateReader.ayos(condition);
            if (reader != null)
            {
                AdapterBase parsed = ParseCondition(reader);
                if (parsed != null)
                {
                    return new AgeRestriction(reader.__n6dafbedd1f5eb91621510b05(), parsed);
                }
            }

            // Null means the condition could not be read as an age restriction.
            return null;
        }

        private static AdapterBase ParseCondition(CertificateReader reader)
        {
            // Yields null when ayor() is false or the kind read is not 0, 1 or 2.
            if (reader.ayor())
            {
                switch (reader.__n6dafbedd1f5eb91621510b05())
                {
                    case 0:
                        return NumberWrapper.zve(reader, false);
                    case 1:
                        return BaseWrapper2.ayjy(reader, false);
                    case 2:
                        return Projection.akcm(reader, false);
                }
            }

            return null;
        }

        public AgeCheckType Type => (AgeCheckType)this.kind;

        public int GetMinimumAge()
        {
            if (Type == AgeCheckType.NotYoungerThan)
            {
                return NumberWrapper.zvd(this.condition).zve();
            }

            // -1 marks any kind other than a minimum age; the other two getters use null the same
            // way.
            return -1;
        }

        public BaseWrapper2 GetFullAgeCondition()
        {
            if (Type == AgeCheckType.FullAgeAtCountry)
            {
                return BaseWrapper2.ayjx(this.condition);
            }

            return null;
        }

        public Projection GetDateOfBirth()
        {
            if (Type == AgeCheckType.DateOfBirth)
            {
                return Projection.akcl(this.condition);
            }

            return null;
        }

        public override CertificateIdentifier GetKey()
        {
            bool flag = false;
            int kind = this.kind;
            AdapterBase condition = this.condition;
            return new CertificateKeyValue(flag, kind, condition);
        }

        public enum AgeCheckType
        {
            NotYoungerThan,
            FullAgeAtCountry,
            DateOfBirth
        }
    }
}
