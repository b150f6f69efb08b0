namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// Explicit numbers give each category a stable value, so new entries must be appended rather
    /// than inserted, or stored values would shift.
    /// </summary>
    public enum Category
    {
        CrossSection = 0,
        Environment = 1,
        Group = 2,
        Parameter = 3,
        Material = 4,
        Report = 5,
        Model = 6,
        ModelProperties = 7,
        ModelProcessor = 8,
        FamilyTable = 9,
        ExplodeState = 10,
        CombinedState = 11,
        Layer = 12,
        Relations = 13,
        Drawing = 14,
        DrawingSymbols = 15,
        Export = 16,
        ModelViews = 17,
        Appearance = 18,
        Windchill = 19,
        SimpRep = 20,
        ProProgram = 21,
        DrawingTable = 22,
        StyleState = 23,
        Holes = 24,
        Dimensions = 25,
        Body = 26,
        Component = 27,
        File = 28,
    }
}
