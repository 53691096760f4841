namespace Devart.SytaTor.SqlComplete
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using Devart.SytaTor.DeclarationRepository;

  public interface ISqlCompleteEnvironmentDescriptor
  {
    Guid FactoryId { get; }

    string ActiveScope { get; }

    IList<string> LegalScopes { get; }

    IDefaultNameMap GetDefaultOwners(Point point);
  }
}
