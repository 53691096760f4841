namespace SytaTor.Tools.Compare
{
}
