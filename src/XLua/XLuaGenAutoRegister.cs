// Generated xLua registration of the wrapped classes (missing from the first commit): CS.<Class> runs the class's __Register on first use.
using System;

namespace XLua
{
    public partial class ObjectTranslator
    {
        /// <summary>
        /// Registers seven classes, each paired with the __Register method of its own wrap class,
        /// so a class added here needs both its type and its matching wrap.
        /// </summary>
        partial void RegisterGeneratedWraps()
        {
            DelayWrapLoader(typeof(AtWillDragManager), XLua.CSObjectWrap.AtWillDragManagerWrap.__Register);
            DelayWrapLoader(typeof(BalanceManager), XLua.CSObjectWrap.BalanceManagerWrap.__Register);
            // A namespaced type's wrap class joins the namespace parts and the class name without
            // dots: GameFramework.GameStructure.GameManager gives
            // GameFrameworkGameStructureGameManagerWrap, and the same holds for LevelManager on
            // the next line.
            DelayWrapLoader(typeof(GameFramework.GameStructure.GameManager), XLua.CSObjectWrap.GameFrameworkGameStructureGameManagerWrap.__Register);
            DelayWrapLoader(typeof(GameFramework.GameStructure.Levels.LevelManager), XLua.CSObjectWrap.GameFrameworkGameStructureLevelsLevelManagerWrap.__Register);
            DelayWrapLoader(typeof(InputNumbers), XLua.CSObjectWrap.InputNumbersWrap.__Register);
            DelayWrapLoader(typeof(PutDownItem), XLua.CSObjectWrap.PutDownItemWrap.__Register);
            DelayWrapLoader(typeof(UIMenuControl), XLua.CSObjectWrap.UIMenuControlWrap.__Register);
        }
    }
}
