using System;
using System.Collections.Generic;
using System.Reflection;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Randomizers;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public abstract class DataGenerator<T>
  {
    private const int MaxUniqueAttempts = 1000;
    private const int SupplementalBoundaryRowsFactor = 10;

    private readonly HashSet<T> generatedValues;
    private Queue<T> boundaryValues;
    private bool hasLastGeneratedValue;

    protected DataGenerator(IGeneratorOptions options)
    {
      Options = options;
      var distributionOptions = options as IValueDistributionOptions;
      Random = new Randomizer(distributionOptions != null ? distributionOptions.SeedValue : 0);
      IncrementOptions = options as IIncrementOptions;
      IsSequentialMode = distributionOptions?.ValueDistributionMode == Enums.ValueDistributionMode.Sequential && IncrementOptions != null
        && GetType().GetMethod("GetDefaultSequentialValue", BindingFlags.Instance | BindingFlags.NonPublic).DeclaringType != typeof(DataGenerator<T>);
      var uniqueableOptions = options as IUniqueableOptions;
      IsUniqueMode = uniqueableOptions != null && uniqueableOptions.Unique;
      if (IsUniqueMode)
        generatedValues = new HashSet<T>(GetUniqueComparer(options));
    }

    public IGeneratorOptions Options { get; private set; }

    protected Randomizer Random { get; private set; }

    protected bool IsUniqueMode { get; private set; }

    protected IIncrementOptions IncrementOptions { get; private set; }

    protected bool IsSequentialMode { get; private set; }

    protected T LastGeneratedValue { get; private set; }

    public object Generate(IDgContext context)
    {
      var nullableOptions = Options as INullableOptions;
      if (nullableOptions != null && nullableOptions.AllowNulls && Random.Next(1, 100) <= nullableOptions.NullProportion)
        return DBNull.Value;

      if (IsSequentialMode)
      {
        T nextValue = hasLastGeneratedValue ? TryGenerateNextSequential() : GetDefaultSequentialValue();
        if (hasLastGeneratedValue && IsSequentialOverflowed(nextValue))
          nextValue = GetDefaultSequentialValue();
        hasLastGeneratedValue = true;
        return LastGeneratedValue = nextValue;
      }

      if (boundaryValues == null)
        boundaryValues = CreateBoundaryValues();

      while (boundaryValues.Count > 0)
      {
        T boundaryValue = boundaryValues.Dequeue();
        if (Accept(boundaryValue))
          return boundaryValue;
      }

      for (int attempt = 0; attempt < MaxUniqueAttempts; attempt++)
      {
        T value = GenerateNextRandom(context);
        if (value is DBNull || Accept(value))
          return value;
      }

      ThrowCollisionException();
      return null;
    }

    protected abstract T GenerateNextRandom(IDgContext context);

    protected virtual T GetDefaultSequentialValue()
    {
      throw new NotSupportedException();
    }

    protected virtual T TryGenerateNextSequential()
    {
      throw new NotSupportedException();
    }

    protected virtual bool IsSequentialOverflowed(T newGeneratedValue)
    {
      return false;
    }

    protected virtual List<T> GenerateObligatoryBoundaryValues()
    {
      return new List<T>();
    }

    protected virtual List<T> GenerateSupplementalBoundaryValues()
    {
      return new List<T>();
    }

    protected int GeneratedValuesCount
    {
      get { return generatedValues.Count; }
    }

    protected bool IsGenerated(T value)
    {
      return generatedValues.Contains(value);
    }

    protected void ThrowCollisionException()
    {
      throw new InvalidOperationException(DataGeneratorSR.UniqueValuesCollision);
    }

    private static IEqualityComparer<T> GetUniqueComparer(IGeneratorOptions options)
    {
      var generatorOptions = options as GeneratorOptions;
      if (typeof(T) == typeof(string) && generatorOptions != null && generatorOptions.Collation != null && generatorOptions.Collation.Name.EndsWith("_ci", StringComparison.OrdinalIgnoreCase))
        return (IEqualityComparer<T>)StringComparer.OrdinalIgnoreCase;

      return EqualityComparer<T>.Default;
    }

    private bool Accept(T value)
    {
      return !IsUniqueMode || generatedValues.Add(value);
    }

    private Queue<T> CreateBoundaryValues()
    {
      var values = new List<T>(GenerateObligatoryBoundaryValues());
      var generatorOptions = Options as GeneratorOptions;
      int rowsCount = generatorOptions != null ? generatorOptions.RowsCountToGenerate : 0;
      List<T> supplementalValues = GenerateSupplementalBoundaryValues();
      if (rowsCount >= (values.Count + supplementalValues.Count) * SupplementalBoundaryRowsFactor)
        values.AddRange(supplementalValues);

      return new Queue<T>(values);
    }
  }
}
