/*
 * Sets up the binder that links Oracle object models. It registers one resolver per Oracle object
 * type and uses the plain server resolver as the default. Schemas and servers count as roots. When
 * an alter finds no targets and it is a trigger alter, it is attached to the matching triggers
 * rather than passed to the base handling.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Repository;
using Devart.Shell;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleDbObjectBinder : DbObjectBinder
  {
    public OracleDbObjectBinder(
      IIocContainer container,
      IObjectRepository repository,
      IDbObjectModel initialServer)
      : base(container, repository, initialServer)
    {
      // Only the schema resolver receives the initial server; the rest get just the container and
      // repository.
      RegisterModelResolvers(
        new OracleSchemaModelResolver(container, repository, initialServer),
        new OracleTriggerModelResolver(container, repository),
        new OracleTableModelResolver(container, repository),
        new OracleIndexModelResolver(container, repository),
        new OracleViewModelResolver(container, repository),
        new OracleUniqueKeyModelResolver(container, repository),
        new OracleMaterializedViewModelResolver(container, repository),
        new OraclePermissionModelResolver(container, repository),
        new OracleRoleModelResolver(container, repository));
    }


    public override bool IsRoot(DbObjectType objectType)
    {
      // The OR can only add Schema and Server to the base root set, never remove a type from it.
      return base.IsRoot(objectType) || objectType == DbObjectType.Schema || objectType == DbObjectType.Server;
    }


    protected override IModelResolver CreateDefaultResolver()
    {
      return new OracleServerModelResolver(Container, Repository);
    }


    protected override void OnTargetsEmpty(IAlterObjectModel model)
    {
      // Only trigger alters get the special handling; every other type goes to the base behaviour.
      if (model.Type == DbObjectType.Trigger)
      {
        HandleEmptyTargetsOfTrigger(model);
        return;
      }

      base.OnTargetsEmpty(model);
    }


    private void HandleEmptyTargetsOfTrigger(IAlterObjectModel alterModel)
    {
      var objectReference = alterModel.Parent;
      // An alter whose parent is a database or server covers triggers at that level. Otherwise the
      // TargetObject reference names the object the triggers sit on.
      var isTargetObjectOfAlter = objectReference.Type != DbObjectType.Database && objectReference.Type != DbObjectType.Server;
      if (isTargetObjectOfAlter)
        objectReference = alterModel.GetReference("TargetObject");
      var targetObject = Repository.Resolve(objectReference);
      IList<IDbObjectModel> triggerModels = null;
      if (isTargetObjectOfAlter)
        triggerModels = targetObject.Parent.Object.Members.GetMembersOfType(DbObjectType.Trigger);
      else
        triggerModels = targetObject.Members.GetMembersOfType(DbObjectType.Trigger);
      if (triggerModels != null)
      {
        foreach (var item in triggerModels)
        {
          var trigger = item as TriggerModel;
          if (trigger == null)
            continue;
          // This is a reference comparison, so a trigger on another table in the same schema is
          // skipped.
          if (isTargetObjectOfAlter && trigger.Target.Object != targetObject)
            continue;
          trigger.AddAlter(alterModel);
        }
      }
    }
  }
}
