namespace Devart.SytaTor.SqlComplete.Core.Features.ListMembers
{

}
