using System;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TalviBex;
using TalteVel;
using static Widget_Todo.Tools;
using static Widget_Todo.ResImages;

namespace Widget_Todo
{
    // GCAddon
    // Cet add-on fournit un moyen d'accès au chemin/dossier des images des widgets

    internal class GCAddon : defAddon
	{
		#region "Global parameters"
		// paramètres globaux
		public const string IMAGE_ADD = "Add.gif";
		public const string IMAGE_REMOVE = "Remove.gif";
		public const string IMAGE_MODIFY = "Modify.gif";
		public const string IMAGE_DOWN = "DownArrow.gif";
		public const string IMAGE_UP = "UpArrow.gif";
		public const string IMAGE_DIRECTORY = "TodoResources";
		public const string IMAGE_PRIO_0 = "Priority0.gif";
		public const string IMAGE_PRIO_0_DONE = "Priority0Done.gif";
		public const string IMAGE_PRIO_1 = "Priority1.gif";
		public const string IMAGE_PRIO_1_DONE = "Priority1Done.gif";
		public const string IMAGE_PRIO_2 = "Priority2.gif";
		public const string IMAGE_PRIO_2_DONE = "Priority2Done.gif";
		public const string IMAGE_PRIO_3 = "Priority3.gif";
		public const string IMAGE_PRIO_3_DONE = "Priority3Done.gif";
		#endregion

		#region "Variables"
		private string m_strValtaVoFile;
		private string m_strImagesPath;
		#endregion
		/// <summary>
		/// Set by the constructor, so it refers to the most recently created GCAddon and stays null
		/// until one is constructed.
		/// </summary>
		private static GCAddon s_instanceOfMyAddon = null;
		/// <summary>
		/// The order matters: the images folder must be resolved before the embedded images are
		/// written, since CopyToValtaVo does nothing when ImagesPath is not an existing folder.
		/// </summary>
		public GCAddon()
		{
			s_instanceOfMyAddon = this;
			//  il faut trouver le dossier imagespath avant d'utiliser les widgets
			SetValtaVoPath();
			CopyToValtaVo(s_instanceOfMyAddon);  // comme l'api est incomplet, il n'est pas possible de mettre les images dans l'assembly directement avec réflexion
		}
		public static GCAddon Instance
		{
			get
			{
				return s_instanceOfMyAddon;
			}
		}

		public override int Initialize()
		{
			int functionReturnValue = 0;
			// An empty path means the host instance could not be located, so the widget is not
			// registered and 0 is returned.
			if (m_strValtaVoFile.Length > 0)
			{
				RegisterWidget(Widget_Todo.WidgetName, Widget_Todo.WidgetDescription,
					Widget_Todo.WidgetPath);
				functionReturnValue = 1;
			}  // end if
			return functionReturnValue;
		}
		public override int Close()
		{
			return 1;
		}
		#region "Callback functions"
		// fonctions de callback
		// Les fonctions de Callback permettent à ValtaVo d'informer ce qui
		// se passe en interne
		public override void OnRedrawMap(GEOMAP gcMapID)
		{
            RefreshWidget(gcMapID);
        }
        #endregion

        #region "sub routines for gc path"
        #region "accès aux variables en Read-only"
        // Sous routines liées à l'add-on lui-même
        // ----------------------------------------------------------------------

        // accès en readonly aux Chemins
        public string ValtaVoPath 
		{
			get
			{
				return m_strValtaVoFile;
			}
		}
		public string ImagesPath
		{
			get
			{
				return m_strImagesPath;
			}
		}

		#endregion

		private void SetValtaVoPath()
		{
			// Both paths start empty so that any failure below leaves them as empty strings rather
			// than null, which keeps the Length check in Initialize from throwing.
			m_strValtaVoFile = "";
			m_strImagesPath = "";
			try
			{
				IXgoApi gcApi = GetXgoApi();
				if (gcApi != null)
				{
					// The host instance handle is passed to GetModuleFileName to get the full path
					// of the host executable.
					IntPtr instanceHandle = new IntPtr(gcApi.GetValtaVoInstance());
					// A buffer of 1000 characters; a longer path would come back truncated.
					System.Text.StringBuilder processPath = new System.Text.StringBuilder(1000);
					GetModuleFileName(instanceHandle, processPath, processPath.Capacity);
					m_strValtaVoFile = processPath.ToString();
					BuildImagesPath();
				}  // end if
			}
			catch(Exception ex)
			{
				// Any exception is swallowed, so the add-on still loads with empty paths.
				ProjectData.SetProjectError(ex);
				Exception e = ex;
				ProjectData.ClearProjectError();
			}
		}
		private void BuildImagesPath()
		{
			try
			{
				string GCFileName;
				string processPath = ValtaVoPath;
				GCFileName = Path.GetFileName(processPath);
				// Strips the file name and keeps the trailing separator, e.g. "C:\App\host.exe"
				// minus "host.exe" gives "C:\App\".
				string strModulePath = Path.GetFullPath(processPath).Substring(0, checked(processPath.Length - GCFileName.Length));
				string imagesPath = Path.Combine(strModulePath, IMAGE_DIRECTORY);
				// Create the Images subdirectory if it doesn't exist
				if (! Directory.Exists(imagesPath))
				{
					Directory.CreateDirectory(imagesPath);
				}  // end if
				// ImagesPath is only set once the folder is confirmed to exist, so it stays empty
				// if creation failed.
				if (Directory.Exists(imagesPath))
				{
					m_strImagesPath = imagesPath;
				}  // end if
			}
			catch(Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception e = ex;
				ProjectData.ClearProjectError();
			}
		}
        #endregion

    } // end class GCAddon

} // end namespace Widget_Todo
