/*
 * Optional string arguments for an analytics event. HasParameters is true only when the array
 * holds at least one entry, so the parameterless constructor, a null array or calling with no
 * arguments all give false; new ExtraParams("a") gives true.
 */
namespace WelbeVel.Modules.Analysis.Config
{
    public class ExtraParams
    {
        private bool _hasParameters;
        private string[] _parameters;

        public ExtraParams() { }

        public ExtraParams(params string[] args)
        {
            _parameters = args;
        }

        public string[] Parameters
        {
            get
            {
                return _parameters;
            }
        }

        public bool HasParameters
        {
            get
            {
                // Computed on every read from the current array, so the cached field never
                // disagrees with it.
                if (_parameters == null || _parameters.Length <= 0)
                {
                    _hasParameters = false;
                }
                else
                {
                    _hasParameters = true;
                }
                return _hasParameters;
            }
        }
    }
}
