/*
 * An overtip for a buff building that shows the building's common details plus two stat lines.
 * Each line is a stat name followed by a colon and a plus-prefixed increment, and each value field
 * is nudged down when its name wraps.
 */
namespace FlashView.Overtips.Controls {
  using Flash;
  using ViewModel.Entities.Buildings;
  using ViewModel.Models;

  internal class BuffBuildingOvertip : BuildingOvertip {
    [Bind("stat1_txt")] private readonly TextField _txtStat1 = new TextField();
    [Bind("stat2_txt")] private readonly TextField _txtStat2 = new TextField();
    [Bind("stat1Val_txt")] private readonly TextField _txtStat1Value = new TextField();
    [Bind("stat2Val_txt")] private readonly TextField _txtStat2Value = new TextField();
    private float _y1;
    private float _y2;

    protected override void Init() {
      base.Init();
      // The value fields' original Y positions are recorded once, so each Show works from them and
      // the fields do not drift further down on repeated calls.
      _y1 = _txtStat1Value.Y;
      _y2 = _txtStat2Value.Y;
    }

    public void Show(HeroesBuff heroesBuff, LordViewModel lordViewModel) {
      ShowBuilding(heroesBuff, lordViewModel);
      _txtStat1.Text = heroesBuff.Stat1Name + @":";
      _txtStat2.Text = heroesBuff.Stat2Name + @":";
      _txtStat1Value.Text = @"+" + heroesBuff.Stat1Increment;
      _txtStat2Value.Text = @"+" + heroesBuff.Stat2Increment;
      // When a stat name takes more than one line, its value moves down by half the name field's
      // height. For example, a name field 40 high wrapping to two lines places the value 20 below
      // its recorded Y.
      _txtStat1Value.Y = _txtStat1.LineCount == 1 ? _y1 : _y1 + _txtStat1.Height / 2f;
      _txtStat2Value.Y = _txtStat2.LineCount == 1 ? _y2 : _y2 + _txtStat2.Height / 2f;
    }
  }
}
