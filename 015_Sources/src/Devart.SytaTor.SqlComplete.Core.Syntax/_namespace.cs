namespace Devart.SytaTor.SqlComplete.Core.Syntax
{

}
