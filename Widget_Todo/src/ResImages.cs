using System;
using System.IO;
using System.Collections;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Widget_Todo.GCAddon;

namespace Widget_Todo
{
    // Les 13 images sont enregistrées en tant que ressource dans cet add-on
    // 
    // Moyen d'enregistrer les ico et png d'un widget dans l'add-on qui les créé
    // Le widget peut avoir ses propres icones
    // 
    // L'API n'expose pas les fonctions imageToVectorString et VectorStringToImage nécessaires pour constituer
    // des WidgetResource et il n'est pas possible d'intégrer les fichiers images lors de la compilation de l'assembly
    // On enregistre donc les fichiers images au premier chargement du widget si ce sont des images contenues dans l'assembly
    // 
    internal class ResImages
    {
        // Teste si le dossier et les images existent et crée les images si besoin
        public static void CopyToValtaVo(GCAddon addon)
        {
            try
            {
                // When ImagesPath is empty or missing nothing is written.
                if (Directory.Exists(addon.ImagesPath))
                {
                    // Examine le fichier (vérifie s'il existe, si non, il l'enregistre)
                    ArrayList listImages;
                    // Every name must match an embedded resource "Widget_Todo." + name; a name
                    // with no matching resource is skipped without error.
                    listImages = new ArrayList();
                    listImages.Add(IMAGE_ADD);
                    listImages.Add(IMAGE_MODIFY);
                    listImages.Add(IMAGE_REMOVE);
                    listImages.Add(IMAGE_DOWN);
                    listImages.Add(IMAGE_UP);
                    listImages.Add(IMAGE_PRIO_0);
                    listImages.Add(IMAGE_PRIO_0_DONE);
                    listImages.Add(IMAGE_PRIO_1);
                    listImages.Add(IMAGE_PRIO_1_DONE);
                    listImages.Add(IMAGE_PRIO_2);
                    listImages.Add(IMAGE_PRIO_2_DONE);
                    listImages.Add(IMAGE_PRIO_3);
                    listImages.Add(IMAGE_PRIO_3_DONE);
                    System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                    string fileName, resourceName;
                    Stream resourceStream;
                    Image img;
                    string pathToPng;
                    foreach(var tempLoopVar_name in listImages)
                    {
                        fileName = Conversions.ToString(tempLoopVar_name);
                        resourceName = "Widget_Todo." + fileName;
                        resourceStream = thisAssembly.GetManifestResourceStream(resourceName);
                        if (resourceStream != null)
                        {
                            // The image is decoded from the stream and saved later, so the stream
                            // is disposed only after the save step.
                            img = Image.FromStream(resourceStream);
                            if (img != null)
                            {
                                pathToPng = Path.Combine(addon.ImagesPath, fileName);
                                // Existing files are never overwritten, so a file already in the
                                // folder is kept even if the embedded image differs.
                                if (! File.Exists(pathToPng))
                                {
                                    try
                                    {
                                        if (! File.Exists(pathToPng))
                                        {
                                            // Save without a format argument; the format follows
                                            // the image's own raw format, not the file extension.
                                            img.Save(pathToPng);
                                        }  // end if
                                    }
                                    catch(Exception ex)
                                    {
                                        // A failed write of one image is ignored and the loop
                                        // moves on to the next one.
                                        Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                                        Exception e = ex;
                                        Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                                    }
                                }  // end if
                            }  // end if
                            resourceStream.Dispose();
                        }  // end if
                    }
                }  // end if
            }
            catch(Exception ex)
            {
                // Any other failure, such as a resource that is not a valid image, stops the whole
                // copy and is swallowed.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                Exception e = ex;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
        }  // end sub
    } // end class
} // end namespace Widget_Todo
