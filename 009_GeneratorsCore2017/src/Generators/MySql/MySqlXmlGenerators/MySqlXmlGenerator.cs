/*
 * Binds XmlGenerator to MySQL tinytext, text, mediumtext and longtext columns, not char or
 * varchar, at Priority 0; the Guid attribute fixes the type's Type.GUID, so editing it changes
 * that identity.
 */
using System;
using System.Runtime.InteropServices;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("longtext")]
    [DgGeneratedType("text")]
    [Guid("0B099B98-5C4E-4FBE-993C-684A1B21BA70")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("mediumtext")]
    public class MySqlXmlGenerator : XmlGenerator
    {
        /// <summary>
        /// Forwards options to XmlGenerator unchanged.
        /// </summary>
        public MySqlXmlGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}
