/*
 * Registers this extension's menu commands and its marker service with Visual Studio, then turns
 * command clicks into highlight requests. Initialize adds one OleMenuCommand per colour plus a
 * none command, and publishes a YellowMarkerService under SID_YellowMarkerService. Each click
 * finds the focused text view, rejects an empty selection with a warning, and looks the service up
 * from the package before calling HighlightSelection or UnhighlightSelection. If Initialize did
 * not complete, that lookup returns null and the click does nothing.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE80;
using SyvoRix.VS10X.Common;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.Text.Classification;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace SyvoRix.VS10X.CodeMarker
{
    static class Guids
    {
        // These GUIDs must be the same as those in the .vsct file
        public static readonly Guid guidCodeMarkerPkg = new Guid("{471B76E9-AD56-4284-90C5-A90DBEB7B0C4}"); 
        /// <summary>
        /// Every CommandID built in Initialize pairs this group with a CmdIDs value, while
        /// guidCodeMarkerPkg repeats the Guid attribute on the package class.
        /// </summary>
        public static readonly Guid guidCodeMarkerPkgCmdSet = new Guid("{2E189B54-9595-48E3-8608-562BA64707F4}");
    };

    /// <summary>
    /// ProvideService registers SID_YellowMarkerService with the shell so it can be requested by
    /// type, and ProvideMenuResource names resource 1000, version 1, as the command table that
    /// holds the menu items.
    /// </summary>
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [InstalledProductRegistration("VS10x Code Marker Package", "VS10x Code Marker Package", "1.1")]
    [ProvideMenuResource(1000, 1)]
    [ProvideService(typeof(SID_YellowMarkerService), ServiceName = "VS10x Code Marker Controller Service")]
    [Guid("471B76E9-AD56-4284-90C5-A90DBEB7B0C4")]
    public sealed class VS10xCodeMarkerPackage : Package
    {
        /// <summary>
        /// Default constructor of the package.
        /// Inside this method you can place any initialization code that does not require 
        /// any Visual Studio service because at this point the package object is created but 
        /// not sited yet inside Visual Studio environment. The place to do all the other 
        /// initialization is the Initialize method.
        /// </summary>
        public VS10xCodeMarkerPackage()
        {
        }
		
		/// <summary>
		/// The CmdIDs command ids must match the .vsct entries, with one callback per colour plus
		/// "none". An exception here is only logged, so anything after the failing step stays
		/// unregistered.
		/// </summary>
		protected override void Initialize()
        {
            // Runs first so the package is fully sited before GetService is called below.
            base.Initialize();
			try {
				// Add our command handlers for menu (commands must exist in the .vsct file)
				OleMenuCommandService mcs = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
				// Without the menu service no commands are added, but the marker service below is
				// still registered.
				if (null != mcs)
				{
					// yellow
					CommandID menuCommandID = new CommandID(Guids.guidCodeMarkerPkgCmdSet, CmdIDs.cmdidCodeMarkerYellow);
					OleMenuCommand menuItem = new OleMenuCommand(MenuCommandCallbackYellow, menuCommandID);
					mcs.AddCommand(menuItem);
					
					// green
					menuCommandID = new CommandID(Guids.guidCodeMarkerPkgCmdSet, CmdIDs.cmdidCodeMarkerGreen);
					menuItem = new OleMenuCommand(MenuCommandCallbackGreen, menuCommandID);
					mcs.AddCommand(menuItem);
					
					// cyan
					menuCommandID = new CommandID(Guids.guidCodeMarkerPkgCmdSet, CmdIDs.cmdidCodeMarkerCyan);
					menuItem = new OleMenuCommand(MenuCommandCallbackCyan, menuCommandID);
					mcs.AddCommand(menuItem);
					
					// magenta
					menuCommandID = new CommandID(Guids.guidCodeMarkerPkgCmdSet, CmdIDs.cmdidCodeMarkerMagenta);
					menuItem = new OleMenuCommand(MenuCommandCallbackMagenta, menuCommandID);
					mcs.AddCommand(menuItem);
					
					// none
					menuCommandID = new CommandID(Guids.guidCodeMarkerPkgCmdSet, CmdIDs.cmdidCodeMarkerNone);
					menuItem = new OleMenuCommand(MenuCommandCallbackNone, menuCommandID);
					mcs.AddCommand(menuItem);
				}			
				
				// Passing true to AddService promotes the service to the global provider, so it
				// can be requested outside this package as well as through the package's own
				// GetService in the callbacks.
				YellowMarkerService markerService = new YellowMarkerService();
				if (null != markerService)
				{
					(this as IServiceContainer).AddService(typeof(SID_YellowMarkerService), markerService, true);
				}
				else
				{     
					Xout.LogInf("Registrar.Initialize - yellowMarkerService is null");
				}					
			}
            catch(Exception exc)
            {
                Xout.LogExc(exc);
            }
        }
		
		/// <summary>
		/// Returns the focused text view, or null if the text manager service is missing or no view
		/// is active.
		/// </summary>
		private IVsTextView _GetActiveView()
		{
			IVsTextManager tm = GetService(typeof(VsTextManagerClass)) as IVsTextManager;
			IVsTextView view = null;
			if(tm != null) {
				// Convert.ToInt16(true) is 1, which requires the view to have focus, and the null
				// buffer lets a view over any buffer qualify.
				tm.GetActiveView(Convert.ToInt16(true), null, out view);
			}
			else {
				Xout.LogInf("NULL VsTextManager");
			}

			return view;
		}
		
		private void _ApplyHighlight(HighlightColor color)
		{
            IVsTextView vstextView = _GetActiveView();
			if (vstextView != null)
			{
				string selectedText = string.Empty;
				vstextView.GetSelectedText(out selectedText);
				// An empty selection shows a warning and returns before the service is asked, so
				// marking only ever starts from selected text.
				if (selectedText.Length == 0)
				{
					System.Windows.MessageBox.Show( "No selection to mark. Please select a piece of code and"
						                                + " then try again.", "VS10x Code Marker",
						System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);			
					return;
				}
				// The service comes from this package's own container, filled in Initialize; if
				// that step failed, the lookup yields null and nothing happens.
				IYellowMarkerService yellowMarkerService = (this as IServiceProvider).GetService(typeof(SID_YellowMarkerService)) as IYellowMarkerService;
				if (null != yellowMarkerService)
				{
					yellowMarkerService.HighlightSelection(vstextView, color);
				}
			}
		}
		
        /// <summary>
        /// Each colour callback ignores its sender and args and only chooses the HighlightColor
        /// passed to _ApplyHighlight.
        /// </summary>
        private void MenuCommandCallbackYellow(object caller, EventArgs args)
        {
			_ApplyHighlight(HighlightColor.Yellow);
        }
        private void MenuCommandCallbackGreen(object caller, EventArgs args)
        {
			_ApplyHighlight(HighlightColor.Green);
        }
        private void MenuCommandCallbackCyan(object caller, EventArgs args)
        {
			_ApplyHighlight(HighlightColor.Cyan);
        }
        private void MenuCommandCallbackMagenta(object caller, EventArgs args)
        {
			_ApplyHighlight(HighlightColor.Magenta);
        }
        /// <summary>
        /// Follows the same steps as _ApplyHighlight, except that the service call is
        /// UnhighlightSelection and no colour is chosen.
        /// </summary>
        private void MenuCommandCallbackNone(object caller, EventArgs args)
        {
            IVsTextView vstextView = _GetActiveView();
			if (vstextView != null)
			{
				string selectedText = string.Empty;
				vstextView.GetSelectedText(out selectedText);
				if (selectedText.Length == 0)
				{
					System.Windows.MessageBox.Show( "No selection to unmark or current selection not marked. Please select a marked piece of code and"
						                                + " then try again.", "VS10x Code Marker",
						System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);			
					return;
				}
				IYellowMarkerService yellowMarkerService = (this as IServiceProvider).GetService(typeof(SID_YellowMarkerService)) as IYellowMarkerService;
				if (null != yellowMarkerService)
				{
					yellowMarkerService.UnhighlightSelection(vstextView);
				}
			}
        }		
    }
}
