/*
 * Registers two Tools menu commands with the editor. One reopens a single auto-save form built at
 * initialization, and the other opens a new note-save dialog for an already-saved project.
 * InitializeModule must run before either command fires, because both handlers use the Vegas
 * instance it stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using ScriptPortal.Vegas;
using AutoSave;

public class AutoSaveProj : ICustomCommandModule {
	private AutoSaveForm myform;
	public Vegas myVegas;

	public void InitializeModule(Vegas vegas) {
		myVegas = vegas;
		myform = new AutoSaveForm(myVegas, myETTools);
		string executingAssemblyPath = Assembly.GetExecutingAssembly().Location;
		// For an assembly in folder P, the icon path becomes P/Excalibur/AutoSave.png, built with
		// the platform's separator.
		myASNotes.IconFile = Path.GetDirectoryName(executingAssemblyPath) + Path.DirectorySeparatorChar + "Excalibur" + Path.DirectorySeparatorChar + "AutoSave.png";
	}

	public ICollection GetCustomCommands() {
		myETTools.MenuPopup += new EventHandler(HandleETToolsMenuPopup);
		myETTools.Invoked += new EventHandler(HandleETToolsInvoked);		
		myASNotes.MenuPopup += new EventHandler(HandleETToolsMenuPopup);
		myASNotes.Invoked += new EventHandler(HandleASNotesInvoked);
		return new CustomCommand[] { myETTools, myASNotes };
	}

	void HandleETToolsMenuPopup(object sender, EventArgs args) {}
	
	void HandleETToolsInvoked(object sender, EventArgs args) {
		// The same form instance is reused, so its state carries over between invocations.
		myform.Show();		
	}

	void HandleASNotesInvoked(object sender, EventArgs args) {
        // Untitled projects stop here with a message, and no SaveAs dialog is created.
        if (myVegas.Project.IsUntitled) {
            MessageBox.Show("The project has not yet been saved.");
            return;
        }
		// A new SaveAs dialog is built on every invocation.
		SaveAs sa = new SaveAs(myVegas, myASNotes);
		sa.Show();
	}

	// UI
	CustomCommand myETTools = new CustomCommand(CommandCategory.Tools, "Auto Save");
	CustomCommand myASNotes = new CustomCommand(CommandCategory.Tools, "Auto Save Now With Note");
}
