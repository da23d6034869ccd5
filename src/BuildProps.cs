namespace IxtaBex
{
    public struct BuildProps
    {
        /// <summary>
        /// BuildType = (compressInside | compressOutside | noCompress)
        /// CreateSetup = (true | false)
        /// SelfExtract = (true | false)
        /// BuildSize = (FLOPPY | CDROM | NO_LIMIT)
        /// </summary>
        public BuildType buildType;
        /// <summary>
        /// BuildSize can be FLOPPY, CDROM or NO_LIMIT, as set by the Build_Size enum.
        /// </summary>
        public Build_Size BuildSize;
        public bool CreateSetup;
        public bool SelfExtract;
        public bool IncludeMSIRuntime;
    }
}
