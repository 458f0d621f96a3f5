/*
 * Computes the vertical size of a column of equal cells for a PlayMaker state: the cell heights,
 * plus the gaps between cells, plus top and bottom padding. The result is written to groupSize
 * when the state is entered.
 */
using HutongGames.PlayMaker;

/// <summary>
/// GroupSize
/// </summary>
[ActionCategory(ActionCategory.Debug)]
public class GetGroupSize : FsmStateAction {
    [RequiredField]
    public FsmInt groupCount;
    public FsmFloat cellXSize;
    public FsmFloat cellYSize;
    public FsmFloat xSpacing;
    public FsmFloat ySpacing;
    public FsmFloat paddingL;
    public FsmFloat paddingR;
    public FsmFloat paddingT;
    public FsmFloat paddingB;

    [UIHint(UIHint.Variable)]
    public FsmFloat groupSize;

    public override void Reset() {
        groupCount = null;
        paddingL = null;
        paddingR = null;
        paddingT = null;
        paddingB = null;
    }

    public override void OnEnter() {
        // Example: 3 cells of 100 with spacing 10 and padding 5 and 5 give 300 + 20 + 10 = 330. A
        // count of 0 gives the padding minus one spacing.
        groupSize.Value =
            (groupCount.Value * cellYSize.Value) +
            (groupCount.Value - 1) * ySpacing.Value +
            paddingT.Value +
            paddingB.Value;
        Finish();
    }
}
