namespace RallaRex.Repository
{
    /// <summary>
    /// Values UpdateActiveRepositoryMapper writes into ActiveRepo.mapper: 0 not present, 1 mono
    /// (one value in a reply list), 2 stereo (two values).
    /// </summary>
    public static class RepositoryMapper
    {
        public enum OUTPUT_OUT
        {
            ACTIVE = 1,
            ACTIVE_S = 2,
        }

        public enum OUTPUT_IN
        {
            ACTIVE = 1,
            ACTIVE_S = 2,
        }
    }

    /// <summary>
    /// The channel of a stereo pair: index into the invert[] and vol[] arrays of an output.
    /// </summary>
    public enum SelectedLink
    {
        left = 0,
        right = 1,
    }
}
