/*
 * Declares a menu part whose attribute names PART_NURSING as its previous menu. The constructor
 * sets its icon, parent flag and visibility, and Execute opens MainWindowView modally.
 */
#region Using Directives

using ICU.QAS.View;

#endregion

namespace ICU.QAS
{
    [MenuPart(PreviousMenu = "PART_NURSING")]
    public class QASPart : MenuPart
    {
        public QASPart()
            : base(QASWorkbenchName.QASPart)
        {
            Icon = "Resources/Images/FindAndCount.png";
            IsParentMenu = true;

            // Visibility is worked out once, here, from DisplayName after the base constructor has
            // run.
            IsVisible = BasePartVisble(DisplayName);
        }

        #region IMenuPart 成员
        public override void Execute()
        {
            new MainWindowView().ShowDialog();
        }
        #endregion
    }
}
