/*
 * Immutable wrapper around a single bool result, with equality operators that compare the wrapped
 * values.
 */
namespace WelbeVel.Modules.Objectives.Config {
    public struct EnableResult { 

        private bool _result;

        public EnableResult(bool result) { 
            _result = result;
        }

        public bool Result { 
            get { 
                return _result;
            }
        }

        /// <summary>
        /// Compares by the wrapped bool; for example, new EnableResult(true) and new
        /// EnableResult(true) compare equal.
        /// </summary>
        public static bool operator ==(EnableResult a, EnableResult b) {

            if (object.ReferenceEquals(a, b)) {
                return false;
            }

            return a._result == b._result;
        }

        public static bool operator !=(EnableResult a, EnableResult b) {

            if (object.ReferenceEquals(a, b)) {
                return false;
            }

            return a._result != b._result;
        }
    }
}
