/*
 * Wraps one shared OCR client. The first use through Instance, RecognizeText or PromptForEdit sets
 * its data folder and snapshot limits. After that, RecognizeText captures a snapshot of a screen
 * rectangle and runs recognition on it with fixed settings.
 */
using RenneVo.DMS.ServiceClient.OCRClient;
using RenneVo.DMS.ServiceClient.Forms;

using SCARClient = RenneVo.DMS.ServiceClient.OCRClient.OCRClient;

using RenneVo.SCARCommon;
using System;
using System.Drawing;

namespace RenneVo.Core
{
    public static class SCARAccessor
    {
        static OCRClient _scarClient;
        public static OCRClient Instance
        {
            get { Init(); return _scarClient; }
        }

        public static string RecognizeText(Rectangle coordinates)
        {
            // Snapshot capture is allowed five seconds. The same coordinates then go to
            // recognition along with the snapshot and the OCR settings.
            ScreenSnap scrSnap = Instance.ScreenSnap(coordinates, TimeSpan.FromSeconds(5), false);
            OCRInfo scarInfo = new OCRInfo();
            scarInfo.UseZoomFactor = true;
            scarInfo.UseBlobFilter = true;
            scarInfo.TrainingFiles = "eng+numeric";

            return Instance.RecognizeText(coordinates, scrSnap, scarInfo);
        }

        private static void Init()
        {
            // Setup runs only while the field is null, so later calls return the same client as it
            // is already set up.
            if (_scarClient == null)
            {
                _scarClient = OCRClient.Instance;
                _scarClient.SetDataFolder(System.Windows.Forms.Application.UserAppDataPath);
                _scarClient.SetMaxScreenInfos(10);
                _scarClient.SetMaxScreenSnaps(50);    
            }
        }

        public static OCRInfo PromptForEdit(OCRInfo scarInfo, ISCARPositionHandler positionHandler)
        {
            Init();
            return SCAREditorForm.PromptForEdit(scarInfo, positionHandler);
        }

        public class SCARInfo: OCRInfo
        {

        }
    }
}
