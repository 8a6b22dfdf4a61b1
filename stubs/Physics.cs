// Stands in for the Unity engine's physics and cameras: box colliders, raycasts, trigger enters, and orthographic cameras
// with one world unit a screen pixel, the screen's bottom-left corner at the camera's position.
using System;
using System.Linq;

namespace UnityEngine {

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	// Boxes are not turned with their object.
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 Corner(float side) {
			Vector3 s = transform.localScale;
			return transform.position + new Vector3((center.x + side * size.x / 2) * s.x, (center.y + side * size.y / 2) * s.y, (center.z + side * size.z / 2) * s.z);
		}

		internal bool Overlaps(BoxCollider other) {
			Vector3 a = Corner(-1), b = Corner(1), c = other.Corner(-1), d = other.Corner(1);
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		// How far along the ray the box is entered; NaN when it is missed or the ray starts inside it.
		internal float Enter(Vector3 o, Vector3 d) {
			float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
			Vector3 a = Corner(-1), b = Corner(1);
			float[] min = { Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z) }, max = { Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z) };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (dir[i] == 0) {
					if (origin[i] <= min[i] || origin[i] >= max[i]) return float.NaN;
					continue;
				}
				float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near >= 0 && near <= far ? near : float.NaN;
		}
	}

	public static class Physics {
		internal static BoxCollider[] Colliders() {
			return Object.FindObjectsOfType(typeof(BoxCollider)).Cast<BoxCollider>().Where(c => c.enabled).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) {
			return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			direction = (1 / direction.magnitude) * direction;
			foreach (BoxCollider box in Colliders()) {
				float t = box.Enter(origin, direction);
				if (t <= distance) {
					distance = t;
					hit.collider = box;
					hit.point = origin + t * direction;
				}
			}
			return !ReferenceEquals(hit.collider, null);
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).tag == "MainCamera"); }
		}

		public Ray ScreenPointToRay(Vector3 point) {
			return new Ray(transform.position + transform.TransformDirection(new Vector3(point.x, point.y, 0)), transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 point) {
			return Transform.Turn(point - transform.position, -transform.localEulerAngles.y);
		}
	}
}
