using System;
using System.Text;

namespace Test
{
	/// <summary>
	/// Version object, which represents the version of a .NET Framework files, 
	/// also known as an assembly. 
	/// 
	/// A version consists of major, minor, release and build numbers. 
	/// The public common language runtime uses the four-part version number to identify 
	/// a unique assembly version. All four part numbers are always required, 
	/// and each number must be between 0 and 65534. 
	/// 
	/// <remarks>This version class is modelled on the .NET Framework Version class (System.Version)</remarks>
	/// </summary>
	public sealed class Version 
	{
		#region -- Fields ------------------

		private int _major;
		private int _minor;
		private int _release = -1;
		private int _build = -1;

		#endregion
		
		#region -- Constructors ----------

		/// <summary>
		/// Initializes a new instance of the System.Version class with, 
		/// which is the major and minor version numbers of the current application.
		/// 
		/// .NET 3.0: The component number of major and minor is 0.
		/// </summary>
		public Version()
		{
			_major = 0;
			_minor = 0;
		}

		/// <summary>
		/// Initializes a new instance of the System.Version class using the 
		/// specified major and minor values.
		/// </summary>
		/// <param name="major">major version number</param>
		/// <param name="minor">minor buildnr</param>
		public Version(int major, int minor)
		{
			if (major < 0)
				throw new ArgumentOutOfRangeException("major");
			if (minor < 0)
				throw new ArgumentOutOfRangeException("minor");

			this._major = major;
			this._minor = minor;
		}

		/// <summary>
		/// Initializes a new instance of the System.Version class using the 
		/// specified major, minor, and release values.
		/// </summary>
		/// <param name="major">major version number</param>
		/// <param name="minor">minor build number</param>
		/// <param name="release">release / patch number</param>
		public Version(int major, int minor, int release)
		{
			if (major < 0)
				throw new ArgumentOutOfRangeException("major");
			if (minor < 0)
				throw new ArgumentOutOfRangeException("minor");
			if (release < 0)
				throw new ArgumentOutOfRangeException("release");

			this._major = major;
			this._minor = minor;
			this._release = release;
		}

		/// <summary>
		/// Initializes a new instance of the System.Version class using the 
		/// specified major, minor, release, and build values.
		/// </summary>
		/// <param name="major">major version number</param>
		/// <param name="minor">minor build number</param>
		/// <param name="release">release / patch number</param>
		/// <param name="build">build</param>
		public Version(int major, int minor, int release, int build)
		{
			if (major < 0)
				throw new ArgumentOutOfRangeException("major");
			if (minor < 0)
				throw new ArgumentOutOfRangeException("minor");
			if (release < 0)
				throw new ArgumentOutOfRangeException("release");
			if (build < 0)
				throw new ArgumentOutOfRangeException("build");

			this._major = major;
			this._minor = minor;
			this._release = release;
			this._build = build;
		}

		#endregion

		#region -- Properties ------------

		/// <summary>
		/// Gets the value of the major component of the version number for  this instance.
		/// </summary>
		public int Major
		{
			get { return _major; }
		}

		/// <summary>
		/// Gets the value of the minor component of the version number for this instance.
		/// </summary>
		public int Minor
		{
			get { return _minor; }
		}

		/// <summary>
		/// Gets the value of the release /patche component of the version number for this instance. 
		/// If this instance was created using a constructor that did not specify a release component, 
		/// the value of this property is undefined. 
		/// </summary>
		public int Release
		{
			get { return _release; }
		}

		/// <summary>
		/// Gets the value of the build component of the version number for this instance. 
		/// If this instance was created using a constructor that did not specify a build component, 
		/// the value of this property is undefined. 
		/// </summary>
		public int Build
		{
			get { return _build; }
		}

		#endregion

		#region -- Methods ---------------

		public override string ToString ()
		{
			if (_release == -1)
				return ToString (2);
			else if (_build == -1)
				return ToString (3);
			
			return ToString (4);
		}

		/// <summary>
		/// Converts the value of the current Version object to its equivalent string 
		/// representation (in the form major.minor.release.build, depending on the value of fieldCount).
		/// </summary>
		/// <param name="fieldCount"></param>
		/// <returns></returns>
		public string ToString(int fieldCount)
		{
			StringBuilder sb = new StringBuilder ();
			switch (fieldCount) 
			{
			case 0: 
				sb.Append(string.Empty);
				break;
			case 1:
				sb.Append(this._major);
				break;
			case 2:
				sb.Append(this._major); 
				sb.Append('.');
				sb.Append(this._minor);
				break;
			case 3:
				sb.Append(this._major); 
				sb.Append('.');
				sb.Append(this._minor);
				sb.Append('.');
				sb.Append(this._release);
				break;
			case 4:
				sb.Append(this._major); 
				sb.Append('.');
				sb.Append(this._minor);
				sb.Append('.');
				sb.Append(this._release);
				sb.Append('.');
				sb.Append(this._build);
				break;
			default:
				sb.Append(this._major); 
				sb.Append('.');
				sb.Append(this._minor);
				sb.Append('.');
				sb.Append(this._release);
				sb.Append('.');
				sb.Append(this._build);
				break;
			}
			return sb.ToString ();
		}

		/// <summary>
		/// Returns a new System.Version object whose value is the same as the current System.Version object.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			return this.MemberwiseClone ();
		}

		/// <summary>
		/// Compares the current instance to a specified object and returns an indication 
		/// of their relative values.
		/// </summary>
		/// <param name="version"></param>
		/// <returns></returns>
		public int CompareTo(object version)
		{
			if (version == null)
				return 1;

			Version v = version as Version;
			if (v == null)
				throw new ArgumentException ("Arg_MustBeVersion");

			// compare major
			if (_major != v.Major)
				return _major > v.Major ? 1 : -1;

			// compare minor
			if (_minor != v.Minor)
				return _minor > v.Minor ? 1 : -1;

			// compare release
			if (_release != v.Release)
				return _release > v.Release ? 1 : -1;

			// compare build			
			if (_build == v.Build)
				return 0;

			return _build > v.Build ? 1 : -1;
		}

		/// <summary>
		/// Compares the current Version object to a specified Version object and 
		/// returns an indication of their relative values.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int CompareTo(Version value)
		{
			if (value == null)
				return 1;

			// compare major
			if (_major != value.Major)
				return _major > value.Major ? 1 : -1;

			// compare minor
			if (_minor != value.Minor)
				return _minor > value.Minor ? 1 : -1;

			// compare release
			if (_release != value.Release)
				return _release > value.Release ? 1 : -1;

			// compare build			
			if (_build == value.Build)
				return 0;

			return _build > value.Build ? 1 : -1;
		}

		public override bool Equals(object obj)
		{
			Version v = obj as Version;
			return Equals(v);
		}

		public bool Equals(Version obj)
		{
			if (obj == null)
				return false;

			return (_major == obj.Major) && (_minor == obj.Minor) && (_release == obj.Release) && (_build == obj.Build);
		}

		/// <summary>
		/// Increment the major number
		/// </summary>
		public void IncrementMajor()
		{
			_major++;
		}

		/// <summary>
		/// Increment the minor number
		/// </summary>
		public void IncrementMinor()
		{
			_minor++;
		}

		/// <summary>
		/// If the current release numbers are -1, the numbers are set to 0 first. After that, the current releasenumber is incremented by 1.
		/// </summary>
		public void IncrementRelease()
		{
			if (_release == -1) {
				_release = 0;
			}
			
			_release++;
		}

		/// <summary>
		/// If the current release and build numbers are -1, the numbers are set to 0 first. 
		/// After that, the current buildnumber is incremented by 1.
		/// </summary>
		public void IncrementBuild()
		{
			if (_release == -1) {
				_release = 0;
			}

			if(_build == -1) {
				_build = 0;
			}
			
			_build++;
		}

		public void AutomaticIncrementMajor()
		{
			IncrementMajor ();
			_minor = 0;
			_release = 0;
			_build = 0;
		}
		
		public void AutomaticIncrementMinor()
		{
			IncrementMinor ();
			_release = 0;
			_build = 0;
		}
		
		public void AutomaticIncrementRelease()
		{
			IncrementRelease ();
			_build = 0;
		}
		
		public void AutomaticIncrementBuild()
		{
			IncrementBuild ();
		}

		#endregion

		#region -- Operators -------------

		/// <summary>
		/// Returns a value indicating whether the values of two specified Version objects are equal.
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static bool operator ==(Version v1, Version v2)
		{
			if ((object)v1 == null) {
				return (object)v2 == null;
			}

			return v1.Equals(v2);
		}

		/// <summary>
		/// Returns a value indicating whether two specified Version objects are not equal.
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static bool operator !=(Version v1, Version v2)
		{
			return !(v1 == v2);
		}

		/// <summary>
		/// Returns a value indicating whether a specified Version object is less than a specified Version object.
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static bool operator <(Version v1, Version v2)
		{
			if (v1 == null)
				throw new ArgumentNullException("v1");

			return v1.CompareTo(v2) < 0;
		}

		/// <summary>
		/// Returns a value indicating whether a specified Version object is less than or equal 
		/// to a specified Version object.
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static bool operator <=(Version v1, Version v2)
		{
			if (v1 == null)
				throw new ArgumentNullException("v1");
			
			return v1.CompareTo(v2) <= 0;
		}

		/// <summary>
		/// Returns a value indicating whether a specified Version object is greater than a specified Version object.
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static bool operator >(Version v1, Version v2)
		{
			return v2 < v1;
		}

		/// <summary>
		/// Returns a value indicating whether a specified Version object is greater than or 
		/// equal to a specified Version object.
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static bool operator >=(Version v1, Version v2)
		{
			return v2 <= v1;
		}

		#endregion
	}
}
