// Stand-in for Aspose.Pdf.License. It cannot verify a licence, so SetLicense always refuses: a missing file gives
// FileNotFoundException, a present one is refused all the same.
using System;
using System.IO;

namespace Aspose.Pdf
{
    public class License
    {
        public void SetLicense(string licenseName)
        {
            if (!File.Exists(licenseName))
            {
                throw new FileNotFoundException("Cannot find the licence file.", licenseName);
            }
            throw new InvalidOperationException("The licence " + licenseName + " cannot be verified.");
        }
    }
}
