namespace Devart.Shell.Common.Interfaces
{
}
