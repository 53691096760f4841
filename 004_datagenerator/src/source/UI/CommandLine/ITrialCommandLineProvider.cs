namespace Devart.SytaTor.Trial.CommandLine
{
    public interface ITrialCommandLineProvider
    {
    }
}
