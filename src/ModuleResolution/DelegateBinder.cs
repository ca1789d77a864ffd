/*
 * Fills static delegate fields by metadata-token arithmetic. The static constructor initializes
 * the program host and caches the assembly's manifest module. BindDelegates then resolves a
 * delegate type from its TypeDef row. For each public field of that type, it resolves the method
 * whose token is the field's token plus 0x06000000 and stores a delegate of that type in the
 * field.
 */
namespace ModuleResolution
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    internal partial class DelegateBinder
    {
        internal delegate void ValueCallback(object o);

        /// <summary>
        /// Set by the static constructor, which the runtime runs before any static method here, so
        /// BindDelegates always sees it assigned.
        /// </summary>
        internal static object manifestModule;

		/// <summary>
		/// Binds each static field of the delegate type at TypeDef row typeDefRow to a method resolved
		/// from that field's own token. For example, typeDefRow 5 gives type token 0x02000005, and
		/// field token 0x04000012 plus 0x06000000 gives 0x0A000012.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BindDelegates(int typeDefRow)
		{
			Type delegateType = ResolveType(manifestModule, 0x02000000 + typeDefRow);
			FieldInfo[] fields = delegateType.GetFields();
			// GetFields returns only public fields, so non-public fields stay unset.
			for (int i = 0; i < fields.Length; i++) {
				FieldInfo field = fields[i];
				// A token that resolves to a constructor gives a ConstructorInfo, and the
				// MethodInfo cast then throws.
				MethodInfo method = (MethodInfo)ResolveMethod(manifestModule,
					GetMetadataToken(field) + 0x06000000);
				// The null target works only for static fields. CreateDelegate throws
				// ArgumentException if the method's signature does not match delegateType.
				SetFieldValue(field, null,
					(MulticastDelegate)CreateDelegate(delegateType, method));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateBinder()
		{
			// The program host is initialized before the base constructor runs.
			EnsureInitialized();
			CallBaseConstructor(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateBinder()
		{
			EnsureInitialized();
			manifestModule = GetManifestModule(
				GetTypeFromHandle(
				typeof(DelegateBinder).TypeHandle).Assembly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveType(object module, int token)
		{
			return ((Module)module).ResolveType(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMetadataToken(object member)
		{
			return ((MemberInfo)member).MetadataToken;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveMethod(object module, int token)
		{
			return ((System.Reflection.Module)module).ResolveMethod(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDelegate(System.Type type, object method)
		{
			return System.Delegate.CreateDelegate(type, (MethodInfo)method);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFieldValue(object field, object target, object value)
		{
			((System.Reflection.FieldInfo)field).SetValue(target, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureInitialized()
		{
			ModuleResolution.ProgramHost.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManifestModule(object assembly)
		{
			return ((Assembly)assembly).ManifestModule;
		}
    }
}
