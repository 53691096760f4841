/*
 * Adapts the base object binder to Oracle by registering Oracle resolvers, treating schemas and
 * servers as roots, and using a server resolver as the default. When an alter model has no targets
 * and is a trigger alter, it goes to the matching trigger models instead of the base handling.
 */
using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Repository.Oracle;

namespace OracleObjectBinding {
	
	internal	class OracleObjectBinder: DbObjectBinder	{
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public	OracleObjectBinder(IIocContainer	container,IObjectRepository	repository,IDbObjectModel	model):
			base(container,repository,model)		{
			base.RegisterModelResolvers(
				new	OracleSchemaModelResolver(container,repository,model),
				new	OracleTriggerModelResolver(container,repository),
				new	OracleTableModelResolver(container,repository),
				new	OracleIndexModelResolver(container,repository),
				new	OracleViewModelResolver(container,repository),
				new	OracleUniqueKeyModelResolver(container,repository),
				new	OracleMaterializedViewModelResolver(container,repository),
				new	OraclePermissionModelResolver(container,repository),
				new	OracleRoleModelResolver(container,repository));
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public	override	Boolean	IsRoot(DbObjectType	type)		{
			// Schema and server are root types in addition to whatever the base binder treats as
			// roots.
			return	base.IsRoot(type)||type==DbObjectType.Schema||type==DbObjectType.Server;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected	override	IModelResolver	CreateDefaultResolver()		{
			return	new	OracleServerModelResolver(this.Container,this.Repository);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected	override	void	OnTargetsEmpty(IAlterObjectModel	alter)		{
			if(alter.Type==DbObjectType.Trigger){
				this.AttachToTriggers(alter);
				// Returning here keeps trigger alters out of the base empty-target handling.
				return;
			}
			base.OnTargetsEmpty(alter);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private	void	AttachToTriggers(IAlterObjectModel	alter)		{
			IDbObjectReference	reference=alter.Parent;
			// A parent of Database or Server marks a database-level alter; anything else is
			// object-level, and the alter's own "TargetObject" reference replaces the parent as
			// the object to resolve.
			Boolean	isObjectLevel=reference.Type!=DbObjectType.Database&&reference.Type!=DbObjectType.Server;
			if(isObjectLevel){
				reference=alter.GetReference("TargetObject");
			}
			IDbObjectModel	target=base.Repository.Resolve(reference);
			IList<IDbObjectModel>	triggers=null;
			if(isObjectLevel){
				// Object-level triggers are taken from the members of the target's parent and
				// filtered below to those aimed at the target.
				triggers=target.Parent.Object.Members.GetMembersOfType(DbObjectType.Trigger);
			}else{
				triggers=target.Members.GetMembersOfType(DbObjectType.Trigger);
			}
			if(triggers!=null){
				foreach(IDbObjectModel	member in	triggers){
					if(	member	is	TriggerModel	trigger){
						// A database-level alter attaches to every trigger found; an object-level
						// one only to triggers whose target is the same object instance.
						if(!	isObjectLevel	||trigger.Target.Object==target)						{
							trigger.AddAlter(alter);
						}
					}
				}
			}
		}
	}
}
