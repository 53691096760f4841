/*
 * Exposes the base password generator under six MySQL character and text type names, adding no
 * behaviour of its own beyond passing options through.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
  /// <summary>
  /// Each attribute tags the class with one MySQL string type name; the class body adds nothing to
  /// what the base generator produces.
  /// </summary>
  [DgGeneratedType("char")]
  [DgGeneratedType("varchar")]
  [DgGeneratedType("tinytext")]
  [DgGeneratedType("text")]
  [DgGeneratedType("mediumtext")]
  [DgGeneratedType("longtext")]
  public class MySqlPasswordGenerator : PasswordGenerator
  {
    public MySqlPasswordGenerator(IGeneratorOptions options) : base(options)
    {
    }
  }
}
