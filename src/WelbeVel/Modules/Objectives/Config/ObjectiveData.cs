/*
 * Value pairing an objective with an id and a completion flag.
 */
namespace WelbeVel.Modules.Objectives.Config {
    public struct ObjectiveData { 

        private IObjective _objective;
        private int _id;
        private bool _isCompleted;

        public ObjectiveData(IObjective objective, int id, bool isCompleted) { 
            _objective = objective;
            _id = id;
            _isCompleted = isCompleted;
        }

        public IObjective Objective { 
            get { 
                return _objective;
            }
        }

        public int ID { 
            get { 
                return _id;
            }
        }

        public bool IsCompleted { 
            get { 
                return _isCompleted;
            }
        }

        /// <summary>
        /// Equality uses the objective reference and the id only, so (obj, 3, true) and (obj, 3,
        /// false) compare equal.
        /// </summary>
        public static bool operator ==(ObjectiveData a, ObjectiveData b) {

            if (object.ReferenceEquals(a, b)) {
                return false;
            }

            return a._objective == b._objective && a._id == b._id;
        }

        /// <summary>
        /// Mirror of ==: unequal when either the objective reference or the id differs; IsCompleted
        /// never matters.
        /// </summary>
        public static bool operator !=(ObjectiveData a, ObjectiveData b) {

            if (object.ReferenceEquals(a, b)) {
                return false;
            }

            return a._objective != b._objective || a._id != b._id;
        }
    }
}
