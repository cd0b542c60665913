/*
 * Holds a database object's type and its SMO Urn as plain get/set properties; the constructor runs
 * a shared runtime setup step and then a per-instance setup.
 */
using Microsoft.SqlServer.Management.Sdk.Sfc;
using System;
using System.Runtime.CompilerServices;

namespace SolroFen.Services.DatabaseObjects
{
  /// <exclude />
  public partial class DatabaseObject
  {
    private DatabaseObjectType type;
    /// <summary>
    /// Starts null until assigned, since Urn is a reference type.
    /// </summary>
    private Urn urn;

    /// <exclude />
    public DatabaseObjectType Type
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.type;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.type = value;
      }
    }

    /// <exclude />
    public Urn Urn
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.urn;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.urn = value;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DatabaseObject()
    {
      // Runs on every construction, before the per-instance step.
      DatabaseObject.InitializeRuntime();
      DatabaseObject.InitializeInstance(this);
    }

    /// <summary>
    /// Internal and static, so other code in the assembly can call it without an instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeRuntime()
    {
      RuntimeSupport.Loader.Initialize();
    }
  }
}
