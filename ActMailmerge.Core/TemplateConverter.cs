/*
 * Rewrites an Act letter template into a mail-merge template. Each field code is cleaned of the
 * MERGEFORMAT switch, a "DOCVARIABLE [ACTFIELD]" prefix and any "MY:" or "L:" marker, then
 * resolved to a contact field. The old field is deleted and, when resolved, replaced by a
 * MERGEFIELD named "@MY:" or "CONTACT:" plus the uppercased display name, matching MergeHelper's
 * merge-table columns. The result is saved beside the source with an .a4tpl extension in Doc
 * format.
 */
using System;
using System.IO;
using Act.Framework;
using ActMailmerge.Logging;
using Act.Framework.Contacts;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace ActMailmerge.Core
{
    public class TemplateConverter
    {
        public static bool ConvertFile(ActFramework actFwk, string originalTemplate, string destFolder)
        {
            bool success = false;
            var result = "";
            try
            {
                using (var docServer = new RichEditDocumentServer())
                {
                    docServer.LoadDocument(originalTemplate);

                    Document document = docServer.Document;
                    FieldCollection fields = document.Fields;

                    // Fields are walked from last to first because each one is deleted and
                    // recreated, which would shift later indices in a forward loop.
                    for (int i = fields.Count - 1; i >= 0; i--)
                    {
                        Field field = fields[i];
                        var fieldCode = document.GetText(field.CodeRange).Replace(" \\* MERGEFORMAT", "").Trim().Replace("DOCVARIABLE [ACTFIELD]", "");
                        var isMyField = fieldCode.ToUpper().StartsWith("MY:");
                        if (isMyField)
                        {
                            // The code is uppercased before Replace so the marker matches whatever
                            // its case; every "MY:" occurrence is removed, not just the leading
                            // one.
                            fieldCode = fieldCode.ToUpper().Replace("MY:", "");
                        }

                        if (fieldCode.ToUpper().StartsWith("L:"))
                        {
                            fieldCode = fieldCode.ToUpper().Replace("L:", "");
                        }


                        ContactFieldDescriptor cfd = null;

                        try
                        {
                            // A field whose name cannot be resolved is skipped and left unchanged
                            // in the document.
                            cfd = actFwk.Contacts.GetContactFieldDescriptor(fieldCode, true);
                        }
                        catch (Exception)
                        {
                            success = false;
                            continue;
                        }

                        DocumentRange range = field.Range;
                        // The deleted range's start is reused below as the insertion point, so the
                        // new field lands where the old one was.
                        document.Delete(range);

                        //if field exits in ACT template fields is updated
                        if (cfd != null)
                        {
                            if (isMyField)
                            {
                                // Uppercasing the display name gives the exact column name
                                // CreateMergeTable builds, e.g. "@MY:FIRST NAME".
                                fieldCode = @" MERGEFIELD ""@MY:" + cfd.DisplayName.ToUpper() + @""" ";
                            }
                            else
                            {
                                fieldCode = @" MERGEFIELD ""CONTACT:" + cfd.DisplayName.ToUpper() + @""" ";
                            }
                              
                            document.Fields.Create(range.Start, fieldCode);
                        }
                    }
                    result = Path.ChangeExtension(originalTemplate, "a4tpl");
                    docServer.SaveDocument(result, DocumentFormat.Doc);
                }
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                throw ex;
            }

            return success;
        }
    }
}
