using System;

namespace Melnovo.Core.Utilities.ModuleInfo
{
  /// <summary>
  /// A ModuleManager object has information about PDMS modules and used to switch modules.
  /// <para>
  /// ModuleManager provides detailed information on PDMS modules. It can be used to find out
  /// information about a specific module or to find the PDMS scope history. It is also the
  /// entry point for the PDMS module switching mechanism.
  /// </para>
  /// </summary>
  /// <seealso cref="Module"/>
  /// <remarks> Do not attempt to instantiate this class, use it like a static, but don't make
  /// it static because of inheritance issues. </remarks>
  public class ModuleManager
  {
    // NOTE:  Avoid name based marshalling issues during native interop by ensuring
    // protected member is named with an internal suffex.  Applies to methods, properties
    // and constructors.

    protected static ModuleManager internalModuleManager;

    /// <summary>
    /// Find a module based on its module number.
    /// This looks only for the modules available in a PDMS session running the
    /// specified product.
    /// </summary>
    /// <param name="number"> An integer specifying the module number, for example 6 for DESIGN. </param>
    /// <returns> The Module, or null if not found. </returns>
    /// <seealso cref="Find"/>
    public Module FindInProduct(int number)
    {
      // Every instance forwards to the static instance, so the object you call on only passes the
      // call through.
      return internalModuleManager.internalFindInProduct(number);
    }

    /// <summary>
    /// Find a module based on its module name.
    /// This looks only for the modules available in a PDMS session running the
    /// specified product.
    /// </summary>
    /// <param name="name"> A string specifying the module name, for example "DESIGN". </param>
    /// <returns> Module, or null if not found. </returns>
    /// <seealso cref="Find"/>
    public Module FindInProduct(String name)
    {
      // These lookups are limited to the running product, unlike Find.
      return internalModuleManager.internalFindInProduct(name);
    }

    /// <summary>
    /// Find a module based on its module number.
    /// This looks for the modules available across all the
    /// PDMS products.
    /// </summary>
    /// <param name="number"> An integer specifying the module number, for example 6 for DESIGN. </param>
    /// <returns> The Module, or null if not found. </returns>
    /// <seealso cref="FindInProduct"/>
    public Module Find(int number)
    {
      // The search covers all products, so this can find a module that FindInProduct does not.
      return internalModuleManager.internalFind(number);
    }

    /// <summary>
    /// Find a module based on its module name.
    /// This looks for the modules available across all the
    /// PDMS products.
    /// </summary>
    /// <param name="name"> A string specifying the module name, for example "DESIGN". </param>
    /// <returns> Module, or null if not found. </returns>
    /// <seealso cref="FindInProduct"/>
    public Module Find(String name)
    {
      // This is the name form of Find(int) and returns null when nothing matches.
      return internalModuleManager.internalFind(name);
    }

    /// <summary>
    /// Gets or sets the active module.
    /// </summary>
    public Module CurrentModule
    {
      get 
      {
        // The base implementation returns null, so null means no module when no override is
        // installed.
        return internalModuleManager.internalCurrentModule;
      }

      set
      {
        // Setting this switches module. The base setter ignores the value.
        internalModuleManager.internalCurrentModule = value;
      }
    }

    /// <summary>
    /// Check ig a module is legal from the current module.
    /// <seealso cref="CurrentModule"/>
    /// <seealso cref="Module"/>
    /// </summary>
    /// <param name="mod"> The module to check, get a reference to this using FindInProduct(). </param>
    /// <returns> true if the module is legal. </returns>
    /// <remarks> Generally a module will only be legal if it was previously entered
    /// either normally or as a scope switch, if it is a menu scope (may be invoked by the
    /// RESTORE command), or if it is indenpendant (may be entered directly). </remarks>
    public bool IsNextModuleLegal( Module mod )
    {
      // Get mod from FindInProduct. The base version always returns false.
      return internalModuleManager.internalIsNextModuleLegal( mod );
    }

    /// <summary>
    /// Gets or sets a flag indicating whether the application is in integrated mode or not.
    /// </summary>
    /// <remarks>
    /// This flag needs only be set once, preferably early in the application lifetime, for
    /// example in the AddinSetup method. The default is false.
    /// </remarks>
    public bool IntegratedMode
    {
      get 
      {
        // The base getter always gives false and its setter ignores writes. This matches the
        // documented default of false.
        return internalModuleManager.internalIntegratedMode;
      }

      set
      {
        internalModuleManager.internalIntegratedMode = value;
      }
    }

    /// <summary>
    /// The unique ID of the current brand.
    /// </summary>
    public string CurrentBrandID
    {
      get 
      {
        // The brand, family and product getters return an empty string in the base class and never
        // null.
        return internalModuleManager.internalCurrentBrandID;
      }
    }

    /// <summary>
    /// The name of the current brand.
    /// </summary>
    public string CurrentBrandName
    {
      get 
      {
        return internalModuleManager.internalCurrentBrandName;
      }
    }

    /// <summary>
    /// The name of the current family (SYSTEM or CUSTOM)
    /// </summary>
    public string CurrentFamilyName
    {
      get 
      {
        return internalModuleManager.internalCurrentFamilyName;
      }
    }

    /// <summary>
    /// The name of the current product.
    /// </summary>
    public string CurrentProductName
    {
      get 
      {
        return internalModuleManager.internalCurrentProductName;
      }
    }

    /// <summary>
    /// Gets an array containing all known modules; treat this as read-only.
    /// </summary>
    public Module[] ProductModules()
    {
      // The array comes from the implementation and may be shared, so changing its contents can
      // affect other callers.
      return internalModuleManager.internalProductModules();
    }
    
    /// <summary>
    /// Gets text height interpretation;
    /// </summary>
    public TextHeightMode TextHeightInterpretation
    {
      get 
      {
        // The base implementation returns Ref.
        return internalModuleManager.internalTextHeightInterpretation;
      }
    }

    /// <summary>
    /// Gives the text height interpretation and helps to access API texts in accordance
    /// with the Draft User Preference setting.
    /// <para>
    /// TextHeightMode can have the following values:
    /// <br>
    /// Ref causes text heights to be specified relative to the height of a 'X'.
    /// </br>
    /// <br>
    /// Cap causes text heights to be specified relative to the the height of a 'H'.
    /// </br>
    /// </para>
    /// </summary>
    /// <seealso cref="Module"/>
    public enum TextHeightMode
    {
      /// <summary>
      /// The explicit values 1 and 2 are part of the contract, so keep them unchanged if the values
      /// cross into native code.
      /// </summary>
      Cap = 1,
      Ref = 2
    }

    /// <summary>
    /// These virtual defaults return null, false, empty or Ref. This lets a bare ModuleManager run
    /// without an implementation; the statics still need internalModuleManager to be set.
    /// </summary>
    protected virtual Module internalFindInProduct(int number)
    {
      return null;
    }

    protected virtual Module internalFindInProduct(String name)
    {
      return null;
    }

    protected virtual Module internalFind(int number)
    {
      return null;
    }

    protected virtual Module internalFind(String name)
    {
      return null;
    }

    protected virtual Module internalCurrentModule
    {
      get 
      {
        return null;
      }

      set
      {
      }
    }

    protected virtual bool internalIsNextModuleLegal( Module mod )
    {
      return false;
    }

    protected virtual bool internalIntegratedMode
    {
      get
      {
        return false;
      }

      set
      {
      }
    }

    protected virtual string internalCurrentBrandID
    {
      get 
      {
        return "";
      }
    }

    protected virtual string internalCurrentBrandName
    {
      get 
      {
        return "";
      }
    }

    protected virtual string internalCurrentFamilyName
    {
      get 
      {
        return "";
      }
    }

    protected virtual string internalCurrentProductName
    {
      get 
      {
        return "";
      }
    }
    
    protected virtual Module[] internalProductModules()
    {
      // This returns an empty array and never null, so callers can loop over it without checking.
      return new Module[]{};
    }

    protected virtual TextHeightMode internalTextHeightInterpretation
    {
      get 
      {
        return TextHeightMode.Ref;
      }
    }
  }
}
