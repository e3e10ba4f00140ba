using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;

namespace SyvoRix.VS10X.Common {
    /// <summary>
    /// Gives a text buffer's tagger what it needs of the running Visual Studio: its automation
    /// object and the extension's options.
    /// </summary>
    public class DteAdapter {
        private OptionsService
            _optionsService = new OptionsService();

        public DteAdapter(ITextBuffer buffer) {
        }

        /// <summary>
        /// The automation object that Visual Studio hands to any package; null outside it.
        /// </summary>
        public DTE2 DTE2 {
            get { return Package.GetGlobalService(typeof(DTE)) as DTE2; }
        }

        public OptionsService OptionsService {
            get { return _optionsService; }
        }
    }
}
