namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// The state of a building that works in cycles.
    /// </summary>
    public enum WorkingState
    {
        /// <summary>Not working.</summary>
        Idle = 0,
        Free = Idle,
        Empty = Idle,
        izJob = Idle,
        Resting = Idle,
        Ready = Idle,
        Off = Idle,
        Stopped = Idle,

        Working = 1,
        InProcess = Working,
        Production = Working,
        vJobe = Working,
        Work = Working,

        /// <summary>Done; the result waits to be collected.</summary>
        Finished = 2,
        Complete = Finished,
        gotovo = Finished,
        WaitingCollect = Finished,
        Success = Finished,
        Sleep = Finished
    }
}
