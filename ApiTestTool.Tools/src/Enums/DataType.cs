/*
 * Value kinds for model properties; ApiAdapter expands Unknown schemas through their inline
 * properties.
 */
namespace ApiTestTool.Tools.Enums;

public enum DataType
{
    Unknown, 
    Integer, 
    Number, 
    String,
    Boolean,
    Object, 
    Array
}
