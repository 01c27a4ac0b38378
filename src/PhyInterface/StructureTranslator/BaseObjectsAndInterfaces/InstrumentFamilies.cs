namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces
{
    /// <summary>
    /// Instrument families; Eurotest and EurotestXe, EurotestXA and EurotestAtXa are one family each.
    /// </summary>
    public enum InstrumentFamilies
    {
        EurotestXe = 0,
        Eurotest = EurotestXe,
        DeltaPat = 1,
        SigmaPat = 2,
        EurotestAtXa = 3,
        EurotestXA = EurotestAtXa
    }
}
