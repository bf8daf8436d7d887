using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Syndication.Extensibility;
using almeRix.Settings;
using Microsoft.Win32;
using System.Windows.Forms;
using almeRix.Util;

namespace almeRix
{
	/// <summary>
	/// Plugins operations.
	/// </summary>
	internal class Plugins : CollectionBase
	{
		#region constructors
		private Plugins ()
		{

		}

		#endregion	

		#region private members
		private static Plugins plugins;
		#endregion
		#region properties
		/// <summary>
		/// Instance is an instance property, so it can be reached only from an existing Plugins
		/// object; static code reaches the list through List instead.
		/// </summary>
		internal Plugins Instance
		{
			get
			{
				if (plugins == null)
				{
					plugins = new Plugins ();
				}
				return plugins;
			}
		}
		#endregion

		#region static methods
		internal static void Initialize()
		{
			try
			{
				if (plugins == null)
				{
					plugins = new Plugins ();
				}
				
				//Load plugins
				foreach(Blog b in App.Settings.Publishing.Blogs)
				{
					// Every blog starts as not found; AddPlugin clears the flag for each blog
					// whose UsePlugin matches a loaded plugin, so the flags must be reset before
					// any loading.
					b.PluginNotFound = true;
				}
				
				// Bundled plugins load first, so when a user folder holds a plugin with the same
				// DisplayName the bundled one is kept.
				LoadPlugins(App.LibraryPath()+"Plugins");
				LoadRemotePlugins();
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Could not initialize plugins: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}
			
		/// <summary>
		/// LoadRemotePlugins loads the extensions from the user's meta-Blog folder.
		/// </summary>
		internal static void LoadRemotePlugins()
		{
			try
			{
				ArrayList assemblies = null;
				foreach(PluginFolder s in App.Settings.PluginFolders)
				{
					// Null means the folder does not exist and is skipped; one failing folder's
					// exception ends the loop for the folders after it.
					assemblies = (ArrayList) GetAssemblies(s.Name);
					if (assemblies != null)
					{ 
						foreach(Assembly assy in assemblies)
						{
							AddPlugin(assy);
						}
					}
				}
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Could not load plugins from user folder(s) due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}

		/// <summary>
		/// LoadPlugins loads all the plug-ins that were distributed with the program.
		/// </summary>
		/// <param name="path">The almeRix install path</param>
		internal static void LoadPlugins(string path)
		{
			try
			{
				ArrayList assemblies = (ArrayList) GetAssemblies(path);
				// A missing Plugins folder makes GetAssemblies return null, so the foreach throws
				// and the catch logs it.
				foreach(Assembly assy in assemblies)
				{	
					AddPlugin (assy);
				}
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Could not load plugins from Plugins folder due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}
		#endregion
		#region static properties

		/// <summary>
		/// List returns all the plug-ins loaded in memory.
		/// </summary>
		internal static IList List
		{
			get
			{
				// Throws if Initialize has not created the collection yet.
				return plugins.InnerList;
			}
		}
		#endregion

		#region static helpers
		
		/// <summary>
		/// GetAssemblies returns an array of plug-ins loaded from the specified
		/// directory.
		/// </summary>
		/// <param name="path">directory</param>
		/// <returns>Array of assemblies.</returns>
		protected static IList GetAssemblies (string path)
		{
			if (!Directory.Exists(path))
			{
				return null;
			}
			ArrayList list = new ArrayList ();
			string[] files = Directory.GetFiles (path); 
			foreach (string file in files)
			{
				try
				{
					// The match is on ".dll" anywhere in the path and is case-sensitive, so
					// "X.DLL" is skipped while "a.dll.bak" is tried; load failures are logged per
					// file and the rest continue.
					if (file.IndexOf(".dll") == -1)
					{
						continue;
					}
					Assembly a = Assembly.LoadFrom (file);
					list.Add (a);
				}
				catch(Exception ex)
				{
					SimpleLogger.Log("Could not load assembly due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
				}
			}
			return list;
		}
		
    	/// <summary>
		/// AddPlugin adds all the types in an assembly to the plug-in list.
		/// </summary>
		/// <param name="assy">Assembly to add.</param>
		protected static void AddPlugin (Assembly assy)
		{  
			try
			{
				// Keeps the trailing separator, e.g. C:\p\a.dll gives C:\p\.
				string pluginFolder = Path.GetDirectoryName(assy.Location)+Path.DirectorySeparatorChar;
				foreach (Type classType in assy.GetTypes())
				{
					foreach (Type intfType in classType.GetInterfaces())
					{
						if (intfType.Equals(typeof (IBlogExtension)))
						{
							//Plugin prescreening
							Plugin plugin = new Plugin(classType);
							bool PluginExistsInList = false;
							foreach(Plugin p in Plugins.List)
							{
									// DisplayName is the uniqueness key: a second type with the
									// same name, from any folder, is dropped.
									if(p.DisplayName == plugin.DisplayName)
									{
										PluginExistsInList = true;
										break;
									}
							}
							if(PluginExistsInList)
							{
								continue;
							}
							plugin.Version = assy.GetName().Version.ToString();
							plugin.CLRVersion = assy.ImageRuntimeVersion;
							plugin.PluginFolder = pluginFolder;
							plugin.FileName = assy.Location;
							// Contains compares by reference, so it never matches the new object;
							// deduplication relies on the DisplayName check above.
							if (!Plugins.List.Contains (plugin))
							{
								Plugins.List.Add (plugin);
							}	
							foreach(Blog blog in App.Settings.Publishing.Blogs)
							{
								if(blog.UsePlugin == plugin.DisplayName)
								{
									blog.PluginNotFound = false;
								}	
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				SimpleLogger.Log("Could not add plugin due to: " + ex.Message, ex.StackTrace, SimpleLogger.LogMessageTypes.ERROR);
			}
		}
		#endregion
	}
}
