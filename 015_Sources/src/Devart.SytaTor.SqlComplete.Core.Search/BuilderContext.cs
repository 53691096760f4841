namespace Devart.SytaTor.SqlComplete.Core.Search
{
  using System.Collections.Generic;
  using Devart.SytaTor.DeclarationRepository;

  public class BuilderContext
  {
    public BuilderContext(IList<CriteriaInfo> inputName, DbObjectType allowedResultTypes, DbObjectType allowedOwnersTypes, IDefaultNameMap defaultOwners)
    {
      InputName = inputName;
      AllowedResultTypes = allowedResultTypes;
      AllowedOwnersTypes = allowedOwnersTypes;
      DefaultOwners = defaultOwners;
    }

    public IList<CriteriaInfo> InputName { get; }

    public DbObjectType AllowedResultTypes { get; }

    public DbObjectType AllowedOwnersTypes { get; }

    public IDefaultNameMap DefaultOwners { get; }
  }
}
