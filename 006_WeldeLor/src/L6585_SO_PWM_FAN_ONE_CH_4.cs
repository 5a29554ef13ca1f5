/*
 * Declares three parameterless delegate types, each returning one L6585 circuit object when
 * invoked.
 */
namespace WeldeLor
{
    public delegate
    L6585SwitchingStage SwitchingStageProvider();

    public delegate
    L6585SupplyCircuit SupplyCircuitProvider();

    public delegate
    L6585ProtectionsCircuit ProtectionsCircuitProvider();
}
