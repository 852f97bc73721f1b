/*
 * Lets a host script layer load .NET assemblies and work with their classes by name, with each
 * live object and event subscription identified by an integer token. LoadAssembly resolves and
 * loads a DLL, and RegisterAssembly records each class marked PMLNetCallable that passes
 * IsValidClass in shared static tables keyed by upper-cased full name and by a type number.
 * Construct or DefaultConstruct then turn a class name into a token, which Assign, InvokeMethod,
 * GetProperty, SetProperty, ToString and the event methods use to reach the instance through
 * reflection. Destruct retires a token and pushes it onto the free-token stack. Failures are not
 * thrown to the caller: methods return 1 and leave module number, error number and message in
 * static fields for GetModuleNumber, GetErrorNumber and GetErrorMessage.
 */
using System;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace Melnovo.Core.PMLNet
{
	public partial class PMLNetEngine : IDisposable
	{
		#region Variables
		private static int m_token = 0;
		/// <summary>
		/// Each class accepted by RegisterAssembly takes the current value and then increments it,
		/// so the first registered class is 8, the second 9, and so on.
		/// </summary>
		private static int m_classType = 8; // Some types are reserved for Version 11 and the first user class type is then 8
		/// <summary>
		/// Tokens given back by Destruct and RemoveEventHandler are pushed here.
		/// </summary>
		private static Stack m_freeTokens = new Stack();
		/// <summary>
		/// Upper-cased full class name to Type, the lookup used by Construct and DefaultConstruct.
		/// </summary>
		private static Hashtable m_classTypeTable = new Hashtable();
		/// <summary>
		/// Type number to upper-cased class name, read by ClassName.
		/// </summary>
		private static Hashtable m_PMLTypeClassTable = new Hashtable();
        /// <summary>
        /// Reverse of the table above: upper-cased class name to type number.
        /// </summary>
        private static Hashtable m_classPMLTypeTable = new Hashtable();
		/// <summary>
		/// Registered Types in registration order across all loaded assemblies; its count is what
		/// ClassCount returns.
		/// </summary>
		private static ArrayList m_classArray = new ArrayList();
		/// <summary>
		/// Token to live instance; an entry exists from construction until Destruct.
		/// </summary>
		private static Hashtable m_tokenInstanceTable = new Hashtable();
		/// <summary>
		/// Event handle token to the delegate that AddEventHandler attached, kept so
		/// RemoveEventHandler can detach the same delegate.
		/// </summary>
		private static Hashtable m_tokenDelegateTable = new Hashtable();

		/// <summary>
		/// Upper-cased assembly name as passed to LoadAssembly, to the loaded Assembly; used to
		/// refuse a second load of the same name.
		/// </summary>
		private static Hashtable m_assemblyTable = new Hashtable();

		/// <summary>
		/// DeclaredOnly limits lookup to members declared on the type itself, leaving out inherited
		/// ones.
		/// </summary>
		private static BindingFlags m_invokeAssignBinding = BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod;
		/// <summary>
		/// Without DeclaredOnly, so inherited public instance methods are found too; IgnoreCase
		/// lets script names differ in case from the C# names.
		/// </summary>
		private static BindingFlags m_invokeMethodBinding = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod;
		private static BindingFlags m_invokeToStringBinding = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod;
		/// <summary>
		/// GetProperty and SetProperty flags make InvokeMember call the property accessors rather
		/// than methods.
		/// </summary>
		private static BindingFlags m_invokeGetPropertyBinding = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty;
		private static BindingFlags m_invokeSetPropertyBinding = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty;
		private static BindingFlags m_invokePropertyBinding = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Default;

		/// <summary>
		/// Indent for nested lines in the trace output.
		/// </summary>
		private static string m_tab = "   ";

		/// <summary>
		/// Module number reported for errors raised by this engine itself, as opposed to errors
		/// carried by a PMLNetException.
		/// </summary>
		private static int m_PMLNetModule = 1000;
		/// <summary>
		/// These three hold the last failure only; successful calls do not reset them, so they are
		/// meaningful only after a call returned 1.
		/// </summary>
		private static int m_moduleNumber;
		private static int m_errorNumber = 0;
		private static string m_errorMessage;

		/// <summary>
		/// Set only by DefaultConstruct for the NETCONTROL class.
		/// </summary>
		private static Control m_Control;
		#endregion

		#region Methods
		#endregion

		#region Methods exposed, PMLNetSystem.pmlib
		/// <summary>
		/// Returns 0 on success and 1 on failure, with the error fields set. Lists the registered
		/// upper-cased class names by appending them to classes.
		/// </summary>
		public static int LoadAssembly(string assemblyName, ArrayList classes)
		{
			string[] sa;
			string str = null;
			Assembly assembly = null;
			string loadFileName;
			int retcode;

			Attribute attribute = null;

			FileInfo fi;
			BadImageFormatException badformat = null;

			PMLNetTrace.WriteInfo ("---Begin Loading Assembly:" + assemblyName + " ---");
			retcode = 0;
			//Load assembly
			string defaultdir = Directory.GetParent (Application.ExecutablePath).FullName + @"\";
			// A name with a drive colon at index 1 or starting with a UNC double backslash is used
			// as given; otherwise it is taken as relative to the executable's folder. For example
			// "Tools" becomes "<exe folder>\Tools.dll" and "C:\lib\Tools" becomes
			// "C:\lib\Tools.dll"; ".dll" is always appended, so callers pass the name without the
			// extension.
			if (assemblyName.IndexOf(":") != 1 && assemblyName.IndexOf(@"\\") != 0)
			{
				loadFileName = defaultdir + assemblyName + ".dll";
			}
			else
			{
				loadFileName = assemblyName + ".dll";
			}
			fi = new FileInfo(loadFileName);
			if (fi.Exists)
			{
				try
				{
					// The duplicate check is by the upper-cased name passed in, so "tools" and
					// "TOOLS" count as the same assembly, while a relative name and a full path to
					// the same file count as different ones.
					if(!m_assemblyTable.ContainsKey(assemblyName.ToUpperInvariant()))
					{
						assembly = Assembly.LoadFrom(fi.FullName);
						//Test if the assmebly is a valid PMLNet Assembly (has PMLNetCallable attribute)
						attribute = Attribute.GetCustomAttribute(assembly, typeof(PMLNetCallable));
						// If the assembly lacks the assembly-level PMLNetCallable attribute or
						// GetLicense rejects it, nothing is registered and the return code stays 0
						// with no error message.
						if(attribute != null && GetLicense(assembly))
						{
							RegisterAssembly(assemblyName, assembly, classes);
						}
					}
					else
					{
						m_moduleNumber = m_PMLNetModule;
						m_errorNumber = 0;
						m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, "Assembly " + loadFileName + " already loaded");
						retcode = 1;
					}
				}
				catch(BadImageFormatException bif)
				{
					badformat = bif;
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage = InvocationError(m_PMLNetModule, m_errorNumber, badformat.Message);
					retcode = 1;
				}
			}
			else
			{
				retcode = 1;
				m_moduleNumber = m_PMLNetModule;
				m_errorNumber = 0;
				m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, "Assembly " + loadFileName + " does not exists");	
			}
			PMLNetTrace.WriteInfo ("---End Loading Assembly:" + assemblyName + " ---");
			return retcode;
		}
		/// <summary>
		/// Copies one object into another by calling the target's assign method with the source
		/// object. Negative tokens make this a no-op that still returns 0.
		/// </summary>
		public static int Assign(int thisToken, int thatToken)
		{
			PMLNetException pmlnetException;
			Object[] args;
			object thisObject = null;
			object thatObject = null;
			int retcode;
			MethodInfo methodInfo = null;
			Type thisType = null;
			TargetInvocationException ite = null;

			args = null;

			retcode = 0; // Alles OK
			try
			{
				if(thisToken >= 0 && thatToken >= 0)
				{
					Debug.Assert(m_tokenInstanceTable.ContainsKey(thisToken), "Bad token");
					thisObject = m_tokenInstanceTable[thisToken];
					Debug.Assert(m_tokenInstanceTable.ContainsKey(thatToken), "Bad token");
					thatObject = m_tokenInstanceTable[thatToken];

					thisType = thisObject.GetType();
					args = new object[1];
					args[0] = thatObject;
					// IsValidClass only accepts classes with a public assign taking one argument
					// of the class's own type, so a registered class always has a method this call
					// can bind to.
					thisType.InvokeMember("assign", m_invokeMethodBinding, null, thisObject, args);
				}
			}
			catch (TargetInvocationException tie)
			{
				// Reflection wraps exceptions thrown inside the called member in
				// TargetInvocationException. A PMLNetException, or a subclass, keeps its own
				// module and error numbers; anything else is reported under module 1000, error 0.
				// The same mapping is repeated in every method below.
				ite = tie;
				PMLNetTrace.WriteException(ite);
				if (ite.InnerException.GetType() == typeof(PMLNetException))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage = pmlnetException.ToString();
				}
				else if (ite.InnerException.GetType().IsSubclassOf(typeof(PMLNetException)))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage= pmlnetException.ToString();
				}
				else
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					if(ite.InnerException != null)
					{
						m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.InnerException.ToString());
					}
					else
					{
						m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.ToString());
					}
				}
				retcode = 1;
			}
			return retcode;
		}
		/// <summary>
		/// Creates an instance with the public parameterless constructor and writes its new token
		/// through the pointer. classname must be the upper-cased full name used as the table key.
		/// </summary>
		public static unsafe int DefaultConstruct(string classname, int* token)
		{
			PMLNetException pmlnetException;
			object result;
			int newToken;
			int retcode;
			Type thisType = null;
			TargetInvocationException ite = null;

			result = null;

			retcode = 0;
			try
			{
				thisType = m_classTypeTable[classname] as Type;
				result = Activator.CreateInstance(thisType);
				// The token is taken only after construction succeeds, so a failing constructor
				// uses up no token and leaves *token unwritten.
				newToken = PopToken();
				*token = newToken;
				m_tokenInstanceTable.Add(newToken, result);
				// Keeps the NETCONTROL instance in m_Control; the as-cast leaves null if that
				// class is not a Control.
				if(classname.Equals("NETCONTROL"))
				{
					m_Control = result as Control;
				}
			}
			catch (TargetInvocationException tie)
			{
				ite = tie;
				PMLNetTrace.WriteException(ite);
				if (ite.InnerException.GetType() == typeof(PMLNetException))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage = pmlnetException.ToString();
				}
				else if (ite.InnerException.GetType().IsSubclassOf(typeof(PMLNetException)))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage= pmlnetException.ToString();
				}
				else
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					if(ite.InnerException != null)
					{
						m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.InnerException.ToString());
					}
					else
					{
						m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.ToString());
					}
				}
				retcode = 1;
			}
			return retcode;
		}
		/// <summary>
		/// Picks a constructor by the runtime types of the first nargs arguments, so nargs must not
		/// exceed args.Length.
		/// </summary>
		public static unsafe int Construct(string classname, Object[] args, int nargs, int* token)
		{
			PMLNetException pmlnetException;
			Type[] types;
			int intI, newToken, retcode;
			object arg;
			ConstructorInfo constructorInfo;
			object result;

			Type thisType = null;
			TargetInvocationException ite = null;

			types = null;
			arg = null;
			constructorInfo = null;
			result = null;
			ite = null;

			// *token is preset to -1 below, so a caller can tell failure from the token as well as
			// from the return code.
			retcode = 0;

			*token = -1;
			try
			{
				thisType = m_classTypeTable[classname] as Type;
				//Construct types and find correct constructor
				//This is a difficult job if the constructor has default values for parameters
				//As we dont define which constructor is called from PML
				types = new Type[nargs];
				// The match is exact by runtime type: arguments (3.0, "a") look for a (Double,
				// String) constructor, and a (Int32, String) constructor will not be chosen.
				for (intI = 0; intI < nargs; intI++)
				{
					arg = args[intI];
					types[intI] = arg.GetType();
				}
				constructorInfo = thisType.GetConstructor(types);
				if(constructorInfo == null)
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, " No matching constructor for " + classname);
					return 1;
				}
				// The method binding flags are passed as invokeAttr; the instance is only stored
				// under a token once Invoke returns.
				result = constructorInfo.Invoke(m_invokeMethodBinding, null, args, null);
				newToken = PopToken();
				*token = newToken;
				m_tokenInstanceTable.Add(newToken, result);
			}
			catch (TargetInvocationException tie)
			{
				ite = tie;
				PMLNetTrace.WriteException(ite);
				if (ite.InnerException.GetType() == typeof(PMLNetException))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage = pmlnetException.ToString();
				}
				else if (ite.InnerException.GetType().IsSubclassOf(typeof(PMLNetException)))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage= pmlnetException.ToString();
				}
				else
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					if(ite.InnerException != null)
					{
						m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.InnerException.ToString());
					}
					else
					{
						m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.ToString());
					}
				}
				retcode = 1;
			}
			return retcode;
		}
		/// <summary>
		/// Drops the engine's reference to the instance and makes its token reusable. Negative
		/// tokens are ignored.
		/// </summary>
		public static void Destruct(int token)
		{
			if(token >= 0)
			{
				Debug.Assert (m_tokenInstanceTable.ContainsKey(token), "Bad token");
				m_tokenInstanceTable.Remove(token);
				m_freeTokens.Push(token);
			}
		}
		/// <summary>
		/// Calls a public method by name, case-insensitively, with args; its return value, or null
		/// for void, comes back through result.
		/// </summary>
		public static int InvokeMethod(int token, string method, object[] args, int nargs, ref object result)
		{
			PMLNetException pmlnetException;
			object _object = null;
			int retcode;
			MissingMethodException mme = null;
			Type _type=null;
			TargetInvocationException ite = null;
			retcode = 0; // Alles OK
			try
			{
				// Unlike Assign, a negative token here is an error ("Object not defined").
				if(token >= 0)
				{
					Debug.Assert(m_tokenInstanceTable.ContainsKey(token), "Bad token");
					_object = m_tokenInstanceTable[token];
					_type = _object.GetType();
					// The lookup includes inherited methods; a name or argument list that no
					// method matches raises MissingMethodException, handled below.
					result = _type.InvokeMember(method, m_invokeMethodBinding, null, _object, args);
				}
				else
				{
					retcode = 1;
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, " Object not defined");
				}
			}
			catch (TargetInvocationException tie)
			{
				ite = tie;
				PMLNetTrace.WriteException(ite);
				if (ite.InnerException.GetType() == typeof(PMLNetException))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage = pmlnetException.ToString();
				}
				else if (ite.InnerException.GetType().IsSubclassOf(typeof(PMLNetException)))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage= pmlnetException.ToString();
				}
				else
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					// Here the outer exception's message is used rather than the inner exception's
					// text.
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.Message);
				}
				retcode = 1;
			}
			catch(MissingMethodException mmee)
			{
				// Raised by InvokeMember when no method has this name and a compatible parameter
				// list.
				mme = mmee;
				m_moduleNumber = m_PMLNetModule;
				m_errorNumber = 0;
				m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, mme.Message);
				retcode = 1;
			}
			return retcode;
		}
		/// <summary>
		/// Reads a public instance property by name, case-insensitively, into val.
		/// </summary>
		public static int GetProperty(int token, string property, ref object val)
		{
			PMLNetException pmlnetException;
			object _object = null;
			int retcode;
			Type _type = null;
			TargetInvocationException ite = null;
			retcode = 0; // Alles OK
			try
			{
				if(token >= 0)
				{
					Debug.Assert(m_tokenInstanceTable.ContainsKey(token), "Bad token");
					_object = m_tokenInstanceTable[token];
					_type = _object.GetType();
					//The next statement is dangerous, not sure which BindingFlags to pass.
					val = _type.InvokeMember(property, m_invokeGetPropertyBinding, null, _object, null);
				}
				else
				{
					retcode = 1;
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, " Object not defined");
				}
			}
			catch (TargetInvocationException tie)
			{
				ite = tie;
				PMLNetTrace.WriteException(ite);
				if (ite.InnerException.GetType() == typeof(PMLNetException))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage = pmlnetException.ToString();
				}
				else if (ite.InnerException.GetType().IsSubclassOf(typeof(PMLNetException)))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage= pmlnetException.ToString();
				}
				else
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.Message);
				}
				retcode = 1;
			}
			return retcode;
		}
		/// <summary>
		/// Writes a public instance property by name; the value is wrapped in a one-element
		/// argument array, as InvokeMember expects for a setter.
		/// </summary>
		public static int SetProperty(int token, string property, Object val)
		{
			PMLNetException pmlnetException;
			Object[] args;
			object _object = null;
			int retcode;
			Type _type = null;
			TargetInvocationException ite = null;
			args = null;
			retcode = 0; // Alles OK
			try
			{
				if(token >= 0)
				{
					Debug.Assert(m_tokenInstanceTable.ContainsKey(token), "Bad token");
					_object = m_tokenInstanceTable[token];
					_type = _object.GetType();
					args = new object[1];
					args[0] = val;
					_type.InvokeMember(property, m_invokeSetPropertyBinding, null, _object, args);
				}
				else
				{
					retcode = 1;
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, " Object not defined");
				}
			}
			catch (TargetInvocationException tie)
			{
				ite = tie;
				PMLNetTrace.WriteException(ite);
				if (ite.InnerException.GetType() == typeof(PMLNetException))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage = pmlnetException.ToString();
				}
				else if (ite.InnerException.GetType().IsSubclassOf(typeof(PMLNetException)))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage= pmlnetException.ToString();
				}
				else
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.Message);
				}
				retcode = 1;
			}
			return retcode;
		}
		/// <summary>
		/// Returns the instance's ToString text through val.
		/// </summary>
		public static int ToString(int token, ref object val)
		{
			PMLNetException pmlnetException;
			object _object = null;
			int retcode;
			Type _type = null;
			TargetInvocationException ite = null;
			retcode = 0; // Alles OK
			// val starts as an empty string, so the caller gets "" rather than a stale value when
			// the call throws.
			val = "";
			try
			{
				if(token >= 0)
				{
					Debug.Assert(m_tokenInstanceTable.ContainsKey(token), "Bad token");
					_object = m_tokenInstanceTable[token];
					_type = _object.GetType();
					val = _type.InvokeMember("ToString", m_invokeToStringBinding, null, _object, null);
				}
				else
				{
					retcode = 1;
					// For a negative token the error text is returned in val as well as in the
					// error message.
					val = " Object not defined";
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, " Object not defined");
				}
			}
			catch (TargetInvocationException tie)
			{
				ite = tie;
				PMLNetTrace.WriteException(ite);
				if (ite.InnerException.GetType() == typeof(PMLNetException))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage = pmlnetException.ToString();
				}
				else if (ite.InnerException.GetType().IsSubclassOf(typeof(PMLNetException)))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage= pmlnetException.ToString();
				}
				else
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.Message);
				}
				retcode = 1;
			}
			return retcode;
		}
		//Collect generated class types as a response to LoadAssembly command. 
		public static int ClassCount()
		{
			// Counts classes from every assembly loaded so far, not just the last one.
			return m_classArray.Count;
		}

		/// <summary>
		/// Takes a native PMLNetClass pointer; null is ignored, otherwise Module1.DestroyClass runs
		/// and then Module1.delete, in that order.
		/// </summary>
		public static unsafe void DestructClass(PMLNetClass *pmlClass)
		{
			if(pmlClass != null)
			{
				Module1.DestroyClass(pmlClass);
				Module1.delete(pmlClass);
			}
		}
		/// <summary>
		/// Together with GetErrorNumber and GetErrorMessage, reports the last failure recorded by
		/// any method of this class.
		/// </summary>
		public static int GetModuleNumber()
		{
			return m_moduleNumber;
		}
		public static int GetErrorNumber()
		{
			return m_errorNumber;
		}
		public static string GetErrorMessage()
		{
			return m_errorMessage;
		}
		/// <summary>
		/// Maps a type number back to its upper-cased class name, e.g. 8 gives the first class
		/// registered; an unknown number gives "".
		/// </summary>
		public static string ClassName(int type)
		{
			string str = "";
			object obj;

			obj = m_PMLTypeClassTable[type];
			if(obj != null)
			{
				str = obj as string;
			}
			return str;
		}
		/// <summary>
		/// Subscribes a callback to a named event of an instance and writes a handle token for
		/// later removal through the pointer.
		/// </summary>
		public static unsafe int AddEventHandler(int instanceToken, string eventstr, int callBackToken, string callbackMethod, int* handleToken)
		{
			PMLNetException pmlnetException;
			int retcode;
			Delegate handler;
			Object thisObject = null;
			EventInfo eventInfo = null;
			Type thisType = null;
			PMLNetDelegate pmlnetDelegate = null;
			TargetInvocationException ite = null;
			int internHandleToken;

			retcode = 0; // Alles OK
			try
			{
				
				Debug.Assert(m_tokenInstanceTable.ContainsKey(instanceToken), "Bad token");
				thisObject = m_tokenInstanceTable[instanceToken];
				thisType = thisObject.GetType();
				// Finds a public instance event by name, case-insensitively; a null result is
				// reported as "Unknown event".
				eventInfo = thisType.GetEvent(eventstr, m_invokeMethodBinding);
				if(eventInfo != null)
				{
					// The delegate wraps the callback token and method name, so raising the event
					// calls PMLNetDelegate.Callback, which holds them.
					pmlnetDelegate = new PMLNetDelegate(callBackToken, callbackMethod);
					handler = Delegate.CreateDelegate(typeof(PMLNetDelegate.PMLNetEventHandler), pmlnetDelegate, "Callback");
					eventInfo.AddEventHandler(thisObject, handler);
					// Handle tokens come from the same pool as instance tokens but are stored in
					// m_tokenDelegateTable, so a number is never in both tables at once.
					internHandleToken = PopToken();
					*handleToken = internHandleToken;
					m_tokenDelegateTable.Add(internHandleToken, handler);
				}
				else
				{
					PMLNetTrace.WriteError(" Unknown event:" + eventstr);
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, " Unknown event:" + eventstr);
					retcode = 1;
				}
			}
			catch (TargetInvocationException tie)
			{
				ite = tie;
				PMLNetTrace.WriteException(ite);
				if (ite.InnerException.GetType() == typeof(PMLNetException))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage = pmlnetException.ToString();
				}
				else if (ite.InnerException.GetType().IsSubclassOf(typeof(PMLNetException)))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage= pmlnetException.ToString();
				}
				else
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.Message);
				}
				retcode = 1;
			}
			return retcode;
		}
		/// <summary>
		/// Detaches the delegate stored under handleToken from the named event and frees the handle
		/// token.
		/// </summary>
		public static int RemoveEventHandler(int instanceToken, string eventstr, int handleToken)
		{
			PMLNetException pmlnetException;
			int retcode;
			object thisObject = null;
			EventInfo eventInfo = null;
			object obj;
			Delegate thisDelegate = null;
			Type thisType = null;
			TargetInvocationException ite = null;

			retcode = 0; // Alles OK
			try
			{
				
				Debug.Assert(m_tokenInstanceTable.ContainsKey(instanceToken), "Bad token");
				thisObject = m_tokenInstanceTable[instanceToken];
				thisType = thisObject.GetType();
				eventInfo = thisType.GetEvent(eventstr, m_invokeMethodBinding);
				if(eventInfo != null)
				{
					// The Hashtable indexer gives null for a missing key, which is reported as an
					// unknown delegate instead of throwing.
					obj = m_tokenDelegateTable[handleToken];
					if(obj != null)
					{
						thisDelegate = obj as Delegate;
						eventInfo.RemoveEventHandler(thisObject, thisDelegate);
						m_tokenDelegateTable.Remove(handleToken);
						// The handle token goes back to the shared free stack, so a later
						// construction or subscription may get the same number.
						PushToken(handleToken);
					}
					else
					{
						PMLNetTrace.WriteError(" Unknown delegate:" + handleToken);
						m_moduleNumber = m_PMLNetModule;
						m_errorNumber = 0;
						m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, " Unknown delegate:" + handleToken);
						retcode = 1;
					}
				}
				else
				{
					PMLNetTrace.WriteError("Unknown event");
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, " Unknown event: " + eventstr);
					retcode = 1;
				}
			}
			catch (TargetInvocationException tie)
			{
				ite = tie;
				PMLNetTrace.WriteException(ite);
				if (ite.InnerException.GetType() == typeof(PMLNetException))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage = pmlnetException.ToString();
				}
				else if (ite.InnerException.GetType().IsSubclassOf(typeof(PMLNetException)))
				{
					pmlnetException = ite.InnerException as PMLNetException;
					m_moduleNumber = pmlnetException.ModuleNumber;
					m_errorNumber = pmlnetException.ErrorNumber;
					m_errorMessage= pmlnetException.ToString();
				}
				else
				{
					m_moduleNumber = m_PMLNetModule;
					m_errorNumber = 0;
					m_errorMessage= InvocationError(m_PMLNetModule, m_errorNumber, ite.Message);
				}
				retcode = 1;
			}
			return retcode;
		}
		/// <summary>
		/// Returns the instance as a Control, or null when it is not one.
		/// </summary>
		public static Control GetControl(int instanceToken)
		{
			object thisObject = null;
			Control control = null;

			Debug.Assert(m_tokenInstanceTable.ContainsKey(instanceToken), "Bad token");
			thisObject = m_tokenInstanceTable[instanceToken];
			control = thisObject as Control;
			return control;
		}
		#endregion

		#region Private and utility functions
		/// <summary>
		/// The part of LoadAssembly after the licence check: records the assembly and registers its
		/// PML-callable classes, adding their upper-cased full names to classes.
		/// </summary>
		internal static void RegisterAssembly(string assemblyName, Assembly assembly, ArrayList classes)
		{
			string s;
			Type thisType = null;
			Type[] types = null;
			IEnumerator enumerator = null;

			PMLNetTrace.WriteInfo(m_tab+"Loading assembly: " + assembly.ToString());
			// Add throws on a duplicate key, so the same name must not be registered twice;
			// LoadAssembly checks this first.
			m_assemblyTable.Add(assemblyName.ToUpperInvariant(), assembly);
			types = assembly.GetTypes();
			enumerator = types.GetEnumerator();
			//Loop through assmebly types and test if they have the PMLNetCallable attribute
			while(enumerator.MoveNext())
			{
				thisType = enumerator.Current as Type;
				// Types without the PMLNetCallable attribute are skipped silently; attributed ones
				// that fail IsValidClass are traced and skipped.
				if(PMLNetCallable.IsPMLNetCallable(thisType))
				{
					PMLNetTrace.WriteInfo(m_tab+m_tab+"Class:"+thisType.FullName+" = "+m_classType);
					if(IsValidClass(thisType))
					{
						// The same upper-cased full name, e.g. "NS.FOO" for Ns.Foo, keys every
						// table, so two assemblies exporting a class of the same full name make
						// the second Add throw.
						s = thisType.FullName.ToUpperInvariant();
						m_classTypeTable.Add(s, thisType);
						m_PMLTypeClassTable.Add(m_classType, s);
						m_classPMLTypeTable.Add(s, m_classType);
						m_classArray.Add(thisType);
						classes.Add(s);
						// Incremented only after all tables are filled, so a class keeps the same
						// number in both directions of the mapping.
						m_classType = m_classType + 1;
					}
				}
			}
		}
		/// <summary>
		/// Counterpart of PopToken; the token becomes available for reuse.
		/// </summary>
		private static void PushToken(int token)
		{
			m_freeTokens.Push(token);
		}
		/// <summary>
		/// A class qualifies if it has a public method named assign, in any case, taking exactly
		/// one parameter of the class's own type, and at least one public instance constructor
		/// marked PMLNetCallable.
		/// </summary>
		private static bool IsValidClass(Type t)
		{
			int intI;
			MethodInfo[] methodInfo = t.GetMethods();
			for (intI = 0; intI < methodInfo.Length; intI++)
			{
				if(String.Compare(methodInfo[intI].Name, "assign", true) == 0)
				{
					ParameterInfo[] parameters = methodInfo[intI].GetParameters();
					// The parameter type must equal t exactly; assign(object) or assign taking a
					// base class does not qualify.
					if(parameters.Length == 1 && parameters[0].ParameterType.Equals(t))
					{
						break;
					}
				}
			}
			// The loop breaks early on a match, so reaching the end (intI equals the length) means
			// no suitable assign was found.
			if (intI == methodInfo.Length)
			{
				PMLNetTrace.WriteError("No Assign() method defined or Assign method defined with wrong number or type of parameters");
				return false;
			}
			// Only public instance constructors are checked here; their parameter types are not
			// checked.
			ConstructorInfo[] constructorInfo = t.GetConstructors(m_invokeMethodBinding);
			for (intI = 0; intI < constructorInfo.Length; intI++)
			{
				if(PMLNetCallable.IsPMLNetCallable(constructorInfo[intI]))
				{
					break;
				}
			}
			if (intI == constructorInfo.Length)
			{
				PMLNetTrace.WriteError("No Constructor");
				return false;
			}
			return true;
		}
		/// <summary>
		/// True when every parameter type is accepted by IsValidArg; a constructor with no
		/// parameters is valid.
		/// </summary>
		private static bool IsValidConstructor(ConstructorInfo ci)
		{
			int intI;
			ParameterInfo[] parameters = ci.GetParameters();
			for (intI = 0; intI < parameters.Length; intI++)
			{
				if (!IsValidArg(parameters[intI].ParameterType))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Valid when the property's type is accepted by IsValidArg.
		/// </summary>
		private static bool IsValidProperty(PropertyInfo pi)
		{
			return (IsValidArg(pi.PropertyType));
		}
		/// <summary>
		/// Decides whether a method is exposed: property accessors, the assign(own type) method and
		/// ToString are excluded, as are methods with a return or parameter type that IsValidArg
		/// rejects.
		/// </summary>
		private static bool IsValidMethod(MethodInfo mi)
		{
			int intI;

			// The get_ and set_ check is case-sensitive and by prefix, so an ordinary method
			// named, say, get_Total is excluded too.
			if(!mi.Name.StartsWith("get_") && !mi.Name.StartsWith("set_"))
			{
				if(mi.Name.ToUpper (CultureInfo.InvariantCulture).Equals("ASSIGN"))
				{
					ParameterInfo[] assignParameters = mi.GetParameters();
					// Only the one-parameter assign of the declaring type is excluded; an overload
					// such as assign(int) can still be valid.
					if(assignParameters.Length == 1 && assignParameters[0].ParameterType.Equals(mi.DeclaringType))
					{
						return false;
					}
				}
				if(mi.Name.ToUpper (CultureInfo.InvariantCulture).Equals("TOSTRING"))
				{
					return false;
				}
				Type rt = mi.ReturnType;
				// void return values are allowed; any other return type must be a supported
				// argument type.
				if (rt != typeof(void) &&  !IsValidArg(rt))
				{
					return false;
				}
				ParameterInfo[] parameters = mi.GetParameters();
				for (intI = 0; intI < parameters.Length; intI++)
				{
					if (!IsValidArg(parameters[intI].ParameterType))
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Only events declared with PMLNetDelegate.PMLNetEventHandler qualify, the delegate type
		/// AddEventHandler creates.
		/// </summary>
		private static bool IsValidEvent(EventInfo ei)
		{
			if(ei.EventHandlerType == typeof(PMLNetDelegate.PMLNetEventHandler))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Accepts the types ArgType maps to boolean, double, int, string or array, and any type
		/// number of 8 or above, the range RegisterAssembly gives to registered classes.
		/// </summary>
		private static bool IsValidArg(Type t)
		{
			if (ArgType(t.FullName) != PMLNetType.PML_BOOLEAN &&
				ArgType(t.FullName) != PMLNetType.PML_DOUBLE &&
				ArgType(t.FullName) != PMLNetType.PML_INT &&
				ArgType(t.FullName) != PMLNetType.PML_STRING &&
				ArgType(t.FullName) != PMLNetType.PML_ARRAY &&
				(int)ArgType(t.FullName) < 8)
			{
				PMLNetTrace.WriteError("Unknown parameter Type:" + t.ToString());
				return false;
			}
			return true;
		}
		/// <summary>
		/// Formats as "(module,number)message", e.g. module 1000, number 0 and " Object not
		/// defined" give "(1000,0) Object not defined".
		/// </summary>
		private static string InvocationError(int moduleNumber, int messageNumber, string message)
		{
			StringBuilder strb = new StringBuilder("");
			strb.Append("(");
			strb.Append(moduleNumber);
			strb.Append(",");
			strb.Append(messageNumber);
			strb.Append(")");
			strb.Append(message);
			return strb.ToString();
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Private, so no instance can be created from outside; the engine's members are used
		/// statically.
		/// </summary>
		private PMLNetEngine()
		{
		}
		/// <summary>
		/// Nothing is released here; the static tables live for the whole process regardless of
		/// disposal.
		/// </summary>
		protected virtual void Dispose (bool Disposing)
		{
		}

		/// <summary>
		/// Standard dispose pattern: call Dispose(true), then tell the garbage collector no
		/// finalizer needs to run.
		/// </summary>
		public void Dispose()
		{			
			Dispose (true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
