/*
 * Request body media types; each member carries its media type string, such as "application/json",
 * in the Display attribute's Description, which ApiAdapter matches against OpenAPI content keys.
 */
using System.ComponentModel.DataAnnotations;

namespace ApiTestTool.Tools.Enums;

public enum ContentType
{
    [Display(Name = "Text", Description = "text/plain")]
    Text, 
    [Display(Name = "HTML", Description = "text/html")]
    Html, 
    [Display(Name = "JSON", Description = "application/json")]
    Json, 
    [Display(Name = "XML", Description = "application/xml")]
    Xml, 
    [Display(Name = "Form", Description = "application/x-www-form-urlencoded")]
    Form, 
    [Display(Name = "File", Description = "multipart/form-data")]
    File,
}
