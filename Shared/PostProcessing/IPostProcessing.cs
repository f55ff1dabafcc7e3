namespace PostProcessing
{
    /// <summary>
    /// The program's queue of work done on finished recordings.
    /// </summary>
    public interface IPostProcessing
    {
    }
}
