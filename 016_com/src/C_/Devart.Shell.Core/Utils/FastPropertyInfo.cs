using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;

namespace Devart.Shell.Core.Utils {
  public class FastPropertyInfo {
    delegate object PropGetDelegate(object obj);
    delegate void PropSetDelegate(object obj, object value);

    PropSetDelegate _setter;
    PropGetDelegate _getter;
    readonly string _name;

    public FastPropertyInfo(PropertyInfo propInfo, bool wrapGetter = true, bool wrapSetter = true) {
      if(wrapGetter && propInfo.CanRead) {
        _getter = CreateGetter(propInfo);
      }
      if(wrapSetter && propInfo.CanWrite) {
        _setter = CreateSetter(propInfo);
      }
      _name = propInfo.Name;
    }

    public string Name { get { return _name; } }
    public bool CanRead { get { return _getter != null; } }
    public bool CanWrite { get { return _setter != null; } }

    public object GetValue(object obj) {
      if(!CanRead) {
        throw new InvalidOperationException("Property getter is not initialized.");
      }
      return _getter(obj);
    }

    public void SetValue(object obj, object value) {
      if(!CanWrite) {
        throw new InvalidOperationException("Property setter is not initialized.");
      }
      _setter(obj, value);
    }

    static PropGetDelegate CreateGetter(PropertyInfo propInfo) {
      DynamicMethod method = new DynamicMethod(string.Empty, typeof(object), new Type[] { typeof(object) }, propInfo.DeclaringType.IsInterface ? typeof(FastPropertyInfo) : propInfo.DeclaringType, true);
      ILGenerator il = method.GetILGenerator();
      il.Emit(OpCodes.Ldarg_0); // [stack] = [obj]
      il.Emit(OpCodes.Castclass, propInfo.DeclaringType); // Cast obj to the correct type
      MethodInfo getMethod = propInfo.GetGetMethod(true);
      il.Emit(getMethod.IsVirtual ? OpCodes.Callvirt : OpCodes.Call, getMethod); //[stack] = [prop]
      if(propInfo.PropertyType.IsValueType) {
        il.Emit(OpCodes.Box, propInfo.PropertyType); // box property if it is a value type
      }
      il.Emit(OpCodes.Ret);
      return (PropGetDelegate)method.CreateDelegate(typeof(PropGetDelegate));
    }

    static PropSetDelegate CreateSetter(PropertyInfo propInfo) {
      DynamicMethod method = new DynamicMethod(string.Empty, null, new Type[] { typeof(object), typeof(object) }, propInfo.DeclaringType.IsInterface ? typeof(FastPropertyInfo) : propInfo.DeclaringType, true);
      ILGenerator il = method.GetILGenerator();

      if(propInfo.CanWrite) {
        Label endIfLabel = il.DefineLabel();
        if(propInfo.PropertyType.IsValueType && Nullable.GetUnderlyingType(propInfo.PropertyType) == null) {
          il.Emit(OpCodes.Ldarg_1); // Load the second parameter (the property value) onto the stack
          il.Emit(OpCodes.Brfalse_S, endIfLabel); // If it's null, end here (non-nullable value type cannot be null by definition)
        }

        il.Emit(OpCodes.Ldarg_0); //[stack] = [obj]
        il.Emit(OpCodes.Castclass, propInfo.DeclaringType); // Cast obj to the correct type
        il.Emit(OpCodes.Ldarg_1); //[stack] = [obj][value]

        // We need to codegen the cast correctly depending on the type
        il.Emit(OpCodes.Castclass, propInfo.PropertyType);
        if(propInfo.PropertyType.IsValueType) {
          il.Emit(OpCodes.Unbox, propInfo.PropertyType); //[stack] = [obj][unboxed_value
          il.Emit(OpCodes.Ldobj, propInfo.PropertyType); // copy the unboxed value to the stack
        }
        else {
          il.Emit(OpCodes.Castclass, propInfo.PropertyType); //[stack] = [obj][casted_value
        }

        MethodInfo setMethod = propInfo.GetSetMethod(true);
        il.Emit(setMethod.IsVirtual ? OpCodes.Callvirt : OpCodes.Call, setMethod);

        il.MarkLabel(endIfLabel);
      }

      il.Emit(OpCodes.Ret);
      return (PropSetDelegate)method.CreateDelegate(typeof(PropSetDelegate));
    }
  }
}
