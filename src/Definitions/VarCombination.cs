namespace Definitions
{
    // Declared (never filled) by DataRepository.parseXML
    public struct VarCombination
    {
    }
}
