/*
 * Holds the bounds for generating MySQL point values and, through a subclass, the vertex-count
 * bounds for polygons, and checks both before generation. Each class's GetValidateSummaries first
 * runs its base class's checks and returns those results if there are any. It then applies its own
 * rules in a fixed order and stops at the first one that fails. A valid configuration returns null
 * rather than an empty list, so the polygon subclass creates a fresh list after the point checks
 * pass.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options {
    [Serializable]
    public class MySqlPointGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; through this path every bound
        /// starts at 0 until values are assigned.
        /// </summary>
        public MySqlPointGeneratorOptions() {
        }

        public MySqlPointGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column) {
            // Starts with the widest allowed window, -90 to 90 on both axes, so the coordinate
            // checks pass on a new option set.
            MinX = MinAllowedX;
            MaxX = MaxAllowedX;
            MinY = MinAllowedY;
            MaxY = MaxAllowedY;
        }

        public bool AllowNulls { get; set; }

        public int NullProportion { get; set; }

        public bool Unique { get; set; }

        public bool IsAlwaysUnique { get; set; }

        public ValueDistributionMode ValueDistributionMode { get; set; }

        public int SeedValue { get; set; }

        public short MinX { get; set; }
        /// <summary>
        /// The limits are fixed getters marked XmlIgnore, so only the user's chosen bounds go into
        /// the XML.
        /// </summary>
        [XmlIgnore]
        public short MinAllowedX {
            get { return -90; }
        }

        public short MaxX { get; set; }
        [XmlIgnore]
        public short MaxAllowedX {
            get { return 90; }
        }

        public short MinY { get; set; }
        [XmlIgnore]
        public short MinAllowedY {
            get { return -90; }
        }

        public short MaxY { get; set; }
        [XmlIgnore]
        public short MaxAllowedY {
            get { return 90; }
        }

        /// <summary>
        /// The limit checks run before the Min &lt;= Max checks, and only the first failing rule is
        /// reported. For example, MinX = -100 with MaxX = -120 reports only the MinX message with
        /// -90 formatted in, even though MinX is also greater than MaxX.
        /// </summary>
        protected override List<ValidationSummary> GetValidateSummaries() {
            List<ValidationSummary> validateSummaries = base.GetValidateSummaries();
            if (validateSummaries != null && validateSummaries.Count > 0) {
                return validateSummaries;
            }
            // A base result of null means valid, so a list is created here to hold any message
            // added below.
            if (validateSummaries == null) {
                validateSummaries = new List<ValidationSummary>();
            }

            if (MinX < MinAllowedX) {
                validateSummaries.Add(new ValidationSummary(
                    string.Format(DataGeneratorSR.ValidationMinXCannotBeLessThan, MinAllowedX)));
                return validateSummaries;
            }

            if (MaxX > MaxAllowedX) {
                validateSummaries.Add(new ValidationSummary(
                    string.Format(DataGeneratorSR.ValidationMaxXCannotBeMoreThan, MaxAllowedX)));
                return validateSummaries;
            }

            if (MinY < MinAllowedY) {
                validateSummaries.Add(new ValidationSummary(
                    string.Format(DataGeneratorSR.ValidationMinYCannotBeLessThan, MinAllowedY)));
                return validateSummaries;
            }

            if (MaxY > MaxAllowedY) {
                validateSummaries.Add(new ValidationSummary(
                    string.Format(DataGeneratorSR.ValidationMaxYCannotBeMoreThan, MaxAllowedY)));
                return validateSummaries;
            }

            // Equal bounds are accepted, so MinX = MaxX = 5 passes and pins every X value to 5.
            if (MinX > MaxX) {
                validateSummaries.Add(new ValidationSummary(
                    string.Format(DataGeneratorSR.ValidationMinXMustBeLessOrEqualToTheMaxX)));
                return validateSummaries;
            }

            if (MinY > MaxY) {
                validateSummaries.Add(new ValidationSummary(
                    string.Format(DataGeneratorSR.ValidationMinYMustBeLessOrEqualToTheMaxY)));
                return validateSummaries;
            }

            // Success is signalled by null, not by the empty list that may have been created
            // above.
            return null;
        }
    }

    /// <summary>
    /// Adds vertex-count bounds of 3 to 10 on top of the inherited coordinate window.
    /// </summary>
    [Serializable]
    public class MySqlPolygonGeneratorOptions : MySqlPointGeneratorOptions {
        public MySqlPolygonGeneratorOptions() {
        }

        public MySqlPolygonGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column) {
            // By default the count bounds span the whole allowed range, 3 to 10.
            MinVertexCount = MinAllowedVertexCount;
            MaxVertexCount = MaxAllowedVertexCount;
        }

        public short MinVertexCount { get; set; }
        [XmlIgnore]
        public short MinAllowedVertexCount {
            get { return 3; }
        }

        public short MaxVertexCount { get; set; }
        [XmlIgnore]
        public short MaxAllowedVertexCount {
            get { return 10; }
        }

        /// <summary>
        /// All point checks run first, so a coordinate error is returned before any vertex rule is
        /// looked at. For example, MinVertexCount = 2 with valid coordinates fails the first rule
        /// here and returns a message formatted with 3.
        /// </summary>
        protected override List<ValidationSummary> GetValidateSummaries() {
            List<ValidationSummary> validateSummaries = base.GetValidateSummaries();
            if (validateSummaries != null && validateSummaries.Count > 0) {
                return validateSummaries;
            }
            if (validateSummaries == null) {
                validateSummaries = new List<ValidationSummary>();
            }

            if (MinVertexCount < MinAllowedVertexCount) {
                validateSummaries.Add(new ValidationSummary(
                    string.Format(Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinVertexCannotBeLessThanMinAllowed, MinAllowedVertexCount)));
                return validateSummaries;
            }

            if (MaxVertexCount > MaxAllowedVertexCount) {
                validateSummaries.Add(new ValidationSummary(
                    string.Format(Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMaxVertexCannotBeMoreThanMaxAllowed, MaxAllowedVertexCount)));
                return validateSummaries;
            }

            if (MinVertexCount > MaxVertexCount) {
                validateSummaries.Add(new ValidationSummary(
                    string.Format(Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinVertexLessOrEqualToMaxVertex)));
                return validateSummaries;
            }
            // A valid polygon returns null, the same as the point options.
            return null;
        }
    }
}
