/*
 * Builds the ShowWindowData for a UI type by reading that type's UIConfiguration and copying its
 * reset and back-sequence flags. Configurations marked manual are then passed to CustomData
 * together with the data object.
 */
using Cafe;
using Cafe.Core;
using WelvaBex.Cfg.UI;

namespace WelvaBex.Managers.UI
{
    public class UIHelper
    {
        public static ShowWindowData CreateDataFactory(UIType type)
        {
            ShowWindowData windowData = new ShowWindowData();
            // The configuration is keyed by the enum's numeric value; cfg must not be null for the
            // field reads below.
            UIConfiguration cfg = Singleton<UIConfigurationMgr>.Current.getCfg((uint)type);

            windowData.uiType = type;
            windowData.forceResetWindow = cfg.forceResetWindow;
            windowData.forceClearBackSeqData = cfg.forceClearBackSeqData;

            if (cfg.isManual)
            {
                CustomData(type, windowData);
            }

            return windowData;
        }

        public static void CustomData(UIType type, ShowWindowData windowData)
        {
        }
    }
}
