using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    /// <summary>
    /// Represents data generation options that used for data generation for string data type.
    /// </summary>
    [Serializable]
    public class OracleLoremIpsumGeneratorOptions : LoremIpsumGeneratorOptions
    {
        static OracleLoremIpsumGeneratorOptions()
        {
            LoremIpsumGeneratorOptions.suggestedLengthWhenToBig = 1000;
            LoremIpsumGeneratorOptions.blobMaxLength = 1000;
        }

        #region .ctor

        /// <summary>
        /// Create an instance of class <see cref="OracleLoremIpsumGeneratorOptions"/>.
        /// This constructor is used for serialization.
        /// </summary>
        public OracleLoremIpsumGeneratorOptions()
        {
        }

        /// <summary>
        /// Create an instance of class <see cref="OracleLoremIpsumGeneratorOptions"/>.
        /// </summary>
        /// <param name="container">A reference to the container which contents services injected.</param>
        /// <param name="column">Target column.</param>
        public OracleLoremIpsumGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets allowed max length of string that can be generated.
        /// </summary>
        /// <param name="column"><see cref="DgColumn"/> instance.</param>
        /// <returns>Count of characters.</returns>
        protected override int GetMaxStringAllowedLenght(DgColumn column)
        {
            if (this.Container != null &&
                this.Container.Resolve<IDgColumnTypeHelper>(new object[0]).IsBlob(column.DataType))
                return 4000;

            var result = base.GetMaxStringAllowedLenght(column);

            if (result > suggestedLengthWhenToBig)
                result = suggestedLengthWhenToBig;

            return result;
        }
        #endregion
    }
}
