/*
 * Rewrites a template's merge fields for Act by loading it into a DevExpress
 * RichEditDocumentServer, matching each field's code to an Act contact field descriptor, and
 * replacing the field with one built from a localized format and the descriptor's upper-cased
 * display name. The converted document is then saved in Word 97-2003 format next to the source.
 */
using System;
using System.Linq;
using System.Text;
using Act.Framework;
using ActMailmerge.Localization.Catalog;
using Act.Framework.Contacts;
using Act.Framework.Configuration;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System.IO;


namespace ActMailmerge.Core
{
    public class TemplateConverter
    {
        public static bool ConvertFile(ActFramework actFwk, string originalTemplate, string destFolder)
        {
            bool success = false;
            string resultFileName = "";

            try
            {
                using (RichEditDocumentServer server = new RichEditDocumentServer())
                {
                    server.LoadDocument(originalTemplate);
                    Document document = server.Document;

                    //Hitta alla fält och konvertera dom
                    FieldCollection fieldCollection = document.Fields;

                    // Walks backwards because each visit deletes a field and may recreate it,
                    // which would shift the indices of fields not yet visited.
                    for (var i = fieldCollection.Count - 1; i >= 0; i--)
                    {
                        Field f = fieldCollection[i];

                        // Strips the localized start and end markers from the code text, so only
                        // the field name remains, possibly with a prefix.
                        string fieldCode = document.GetText(f.CodeRange)
                                        .Replace(Global.GetString(StringID.FieldStartMarker), "")
                                        .Trim()
                                        .Replace(Global.GetString(StringID.FieldEndMarker), "");
                        // Prefix checks ignore case by upper-casing, and removing a prefix leaves
                        // the whole code upper-cased.
                        bool isPropertyField = fieldCode.ToUpper().StartsWith(Global.GetString(StringID.FieldStartMarker_Formfalt));
                        if (isPropertyField)
                            fieldCode = fieldCode.ToUpper().Replace(Global.GetString(StringID.FieldStartMarker_Formfalt), "");

                        if (fieldCode.ToUpper().StartsWith(Global.GetString(StringID.FieldStartMarker_Fastighet)))
                            fieldCode = fieldCode.ToUpper().Replace(Global.GetString(StringID.FieldStartMarker_Fastighet), "");

                        ContactFieldDescriptor descriptor = null;
                        try
                        {
                            // If the lookup throws, the field stays in the document unchanged.
                            descriptor = actFwk.Contacts.GetContactFieldDescriptor(fieldCode, true);
                        }
                        catch (Exception)
                        {
                            success = false;
                            continue;
                        }


                        DocumentRange range = f.Range;

                        // Deletion happens before the null check, so a field with no descriptor is
                        // dropped from the output.
                        document.Delete(range);
                        if (descriptor != null)
                        {
                            if (isPropertyField)
                                fieldCode = string.Format(Global.GetString(StringID.FieldTemplate_Property) , descriptor.DisplayName.ToUpper());
                            else
                                fieldCode = string.Format(Global.GetString(StringID.FieldTemplate_Contact) , descriptor.DisplayName.ToUpper());

                            document.Fields.Create(range.Start, fieldCode);
                        }

                    }
                    
                    // Keeps the source folder and base name, so letter.docx becomes letter.doc.
                    resultFileName = Path.ChangeExtension(originalTemplate, ".doc");
                    
                    server.SaveDocument(resultFileName, DocumentFormat.Doc);
                }

                success = true;
            }
            catch (Exception ex)
            {
                // Errors from loading, converting or saving reach the caller, so any value this
                // method returns is true.
                success = false;
                throw ex;
            }
            return success;
        }
    }
}
