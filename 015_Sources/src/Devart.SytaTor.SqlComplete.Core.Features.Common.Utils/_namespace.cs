namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Utils
{

}
