using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

namespace ExtendedHelpProvider
{
	/// <summary>
	/// This is a version of the WinForms HelpProvider that provides an
	/// extended feature set. Namely this adds support for mousing over any
	/// windows control to see that controls help string. This requires
	/// the linked form to capture all mouse messages until a new control
	/// (L or R) is clicked on. This class can be subclassed in the future
	/// to take full advantage of these features.
	/// </summary>
	public class HelpProvider2 : System.Windows.Forms.HelpProvider, IMessageFilter
	{ 
		const int WM_KEYDOWN = 0x0100;
		const int VK_ESCAPE = 0x1B;

		/// <summary>
		/// If true then the mouse has captured by the linked form.
		/// </summary>
		bool contextual_help_cursor;

		/// <summary>
		/// This stores the original cursor of the linked form.
		/// </summary>
		Cursor previous_cursor;

		/// <summary>
		/// A reference to the linked form. Since only 1 form is linked at a time this is
		/// ok.
		/// </summary>
		Form parent_form;

		/// <summary>
		/// The forms that have been registered against this instance. We need to keep track of forms
		/// in order to avoid subscribing to them more than once.
		/// </summary>
		List<Form> registered_forms;

		/// <summary>
		/// The handler that is subscribed to the mouse events of each form thats registered
		/// during its lifetime.
		/// </summary>
		MouseEventHandler mouse_click;

		/// <summary>
		/// The help namespace as it was set, possibly a relative path.
		/// </summary>
		string help_rel_url;

		public HelpProvider2()
		{
			registered_forms = new List<Form>();
			mouse_click = new MouseEventHandler (ctl_MouseClick);
			// The filter stays registered until the provider is disposed, so every message of the
			// application passes through PreFilterMessage.
			Application.AddMessageFilter(this);
		}

		/// <summary>
		/// Removes the message filter, so the provider and the forms it holds can be released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Application.RemoveMessageFilter(this);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Shows the help string associated with the control if any. This handler simulates the key
		/// context help F1 when the user has enabled the mouse based contextual help.
		/// </summary>
		/// <param name="sender">The control the user clicked on.</param>
		/// <param name="e">Mouse Event Args, contains the location of the mouse click.</param>
		private void ctl_MouseClick(object sender, MouseEventArgs e)
		{
			if (contextual_help_cursor)
			{
				contextual_help_cursor = false;
				// Capture is released before the child lookup and the popup, so the popup and help
				// window get normal mouse input again.
				parent_form.Capture = false;
				parent_form.Cursor = previous_cursor;

				//get the clicked control
				Control control = parent_form.GetChildAtPoint(e.Location);

				//test to see if the control actually exists and if help is enabled for it
				if (control != null && GetShowHelp(control))
				{
					//Get the help string.
					string contextual_help_string = GetHelpString(control);

					//if the string has help info display it
					if (contextual_help_string != null && contextual_help_string != string.Empty)
					{
						Help.ShowPopup(
							control, 
							contextual_help_string,
							parent_form.PointToScreen(e.Location));
						// A popup string wins; the linked help file is only opened when the
						// control has no popup text.
						return;
					}

					//fall over to the linked help
					if (HelpNamespace != null && HelpNamespace != string.Empty)
					{
						Help.ShowHelp (
							control,
							base.HelpNamespace,
							GetHelpNavigator(control),
							GetHelpKeyword(control));
					}
				}
			}
		}

		/// <summary>
		/// Enables the mouse based contextual help for a given form. The form's cursor is
		/// replaced by the help cursor until a control is clicked or the help is cancelled.
		///</summary>
		/// <param name="f">The form to enable contextual help for.</param>
		public void MouseContextHelpRequired(Form f)
		{
			//if the help is already enabled
			if (contextual_help_cursor) 
			{
				//this is only ok if the requested form is the one contextual help is enabled for
				//otherwise there is an error!
				if (f != parent_form)
				{
					// Only one form can hold the help cursor at a time, because a single cursor
					// flag and saved cursor are kept per instance.
					throw new ArgumentException("A HelpProvider2 instance can only be used with a single Form at a time.");
				}
				
				//is fine so just return
				return;
			}

			//enable contextual help on this form
			parent_form			= f;
			// The cursor is saved before being replaced so that a click or Escape can restore it.
			previous_cursor		= f.Cursor;
			f.Cursor			= System.Windows.Forms.Cursors.Help;
			contextual_help_cursor = true;


			//capture the mouse clicks on this form
			f.Capture = true;

			//double check to see that this form has not already registered for the clicked
			//event. This is needed to ensure that the form does not get duplicate handlers
			if (!registered_forms.Contains(f))
			{
				//add the event
				f.MouseDown += mouse_click;

				//keep track of the forms used in the handler
				registered_forms.Add(f);
			}
		}

		/// <summary>
		/// Overrides the base class help namespace property so that the extended help now supports
		/// relative paths to determine the help file location at runtime. This makes setting the help
		/// file at design time easier.
		/// </summary>
		public override string HelpNamespace 
		{ 
			get
			{
				return this.help_rel_url;
			}

			set
			{
				help_rel_url = value;

				//Its only relative paths that we want to convert here. Ignores rooted paths.
				if (string.IsNullOrEmpty(value) || Path.IsPathRooted(value))
				{
					base.HelpNamespace = value;
				}
				else
				{
					// A relative value such as "help\app.chm" with the program in "C:\App"
					// resolves to "C:\App\help\app.chm".
					base.HelpNamespace = Path.Combine (Path.GetDirectoryName(Application.ExecutablePath), value);
				}
			}
		}

		/// <summary>
		/// Message filter used by this class to capture the VK_ESCAPE key. This allows the user
		/// to cancel the help mouse tool and resume normal operation.
		/// </summary>
		/// <returns>True if the VK_ESCAPE was found otherwise false.</returns>
		/// <param name="m">Contains the windows message.</param>
		public bool PreFilterMessage(ref Message m)
		{
			// The check only fires while help mode is on, so Escape works normally otherwise.
			if (contextual_help_cursor && m.Msg == WM_KEYDOWN &&
				m.WParam.ToInt32() == VK_ESCAPE)
			{	
				contextual_help_cursor = false;
				parent_form.Capture = false;
				parent_form.Cursor = previous_cursor;

				// Returning true swallows the Escape so the form does not also react to it, for
				// example by closing through its cancel button.
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the form that this instance is linked against.
		/// </summary>
		/// <returns>null if contextual help is not currently enabled otherwise it returns the linked
		/// form</returns>
		public Form LinkedForm
		{
			get
			{
				// Once the mode ends, parent_form still holds the last form, so the flag decides
				// what is reported.
				if (contextual_help_cursor) 
				{
					return parent_form;
				}
				else
				{
					return null;
				}
			}
		}		
	}
}
