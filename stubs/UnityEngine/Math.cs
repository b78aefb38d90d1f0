// Stand-in for the Unity engine (UnityEngine): vectors, rotation, rectangles, randomness and the
// ray test, with only the members the game calls. Not Unity's code; it computes the same results.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v){
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v){
			return new Vector2(v.x, v.y);
		}

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		//t is clamped to 0..1, as in Unity
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a){ return a * d; }

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point){
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		//max is exclusive
		public static int Range(int min, int max){
			return generator.Next(min, max);
		}

		//a point spread evenly over the disc of radius 1
		public static Vector2 insideUnitCircle {
			get {
				double angle = 2 * Math.PI * generator.NextDouble();
				double radius = Math.Sqrt(generator.NextDouble());
				return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
			}
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction){
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Physics {
		//The scene has no colliders: the ray meets the plane z = 0 that the sprites lie in.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo){
			hitInfo = new RaycastHit();
			if(ray.direction.z == 0) return false;
			float distance = -ray.origin.z / ray.direction.z;
			if(distance < 0) return false;
			hitInfo.point = ray.origin + ray.direction * distance;
			return true;
		}
	}
}
