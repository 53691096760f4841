namespace Devart.SytaTor.DataGeneration.Generators
{
  public enum GeneratorCategory
  {
    [DgCategoryDescription(ResourceSource = typeof(DataGeneratorSR), ResourceName = "GeneratorCategoryBasic")]
    Basic,

    [DgCategoryDescription(ResourceSource = typeof(DataGeneratorSR), ResourceName = "GeneratorCategoryUserDefined")]
    UserDefined
  }
}
