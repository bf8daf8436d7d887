/*
 * Releases Outlook wrapper collections and COM objects during shutdown, absorbing errors so that
 * one failed release does not stop the rest.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
using almeRix.Util;

namespace almeRix.Outlook
{
	internal static class Cleanup
	{
		/// <summary>
		/// Each wrapper is cleaned independently, so an exception from the explorers does not skip
		/// the inspectors. Null arguments are skipped.
		/// </summary>
		internal static void CleanupWrappers(ExplorerColl explorersWrapper, InspectorColl inspectorsWrapper) 
		{
			try
			{
				if (explorersWrapper != null)
				{
					try
					{
						explorersWrapper.Cleanup();
					} catch { /* Ignore exception on cleanup */ }
						
					// Assigning null here clears only the parameter, and the caller's variable
					// still holds its reference.
					explorersWrapper = null;
				}
			}
			catch { /* Ignore exception on cleanup */ }
			
			try
			{
				if (inspectorsWrapper != null)
				{
					try
					{
						inspectorsWrapper.Cleanup();
					} catch { /* Ignore exception on cleanup */ }
						
					inspectorsWrapper = null;
				}
			}
			catch { /* Ignore exception on cleanup */ }
		}
		
		internal static void ReleaseWorkFolder(MAPIFolder workFolder)
		{
			try
			{
				// FinalReleaseComObject drops the runtime wrapper's reference count to zero, so
				// the caller must not use this folder object afterward.
				if(workFolder != null) Marshal.FinalReleaseComObject(workFolder);
				workFolder = null;
			}
			catch (System.Exception exceptionCleanupObjects)
			{
				SimpleLogger.Log("Error during closing outlook Work Folder object: " + exceptionCleanupObjects.Message,
				                 exceptionCleanupObjects.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
			}
		}
		
		internal static void CleanupNamespace(NameSpace olNamespace)
		{
			try
			{
				// Works the same way as ReleaseWorkFolder: a failure is logged as a warning and
				// not rethrown.
				if(olNamespace != null) Marshal.FinalReleaseComObject(olNamespace);
				olNamespace = null;
			}
			catch (System.Exception exceptionCleanupObjects)
			{
				SimpleLogger.Log("Error during closing outlook Namespace object: " + exceptionCleanupObjects.Message,
				                 exceptionCleanupObjects.StackTrace, SimpleLogger.LogMessageTypes.WARNING);
			}
		}
	}
}
