// Stand-in for Unity's engine: box colliders, triggers and ray casts.
using System;
using System.Linq;

namespace UnityEngine {
	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask(int value) {
			return new LayerMask { value = value };
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1f, 1f, 1f), center;

		/// <summary>
		/// Ignores the transform's rotation and scale, which Unity applies to the box.
		/// </summary>
		internal Vector3 min {
			get { return transform.position + center - size * 0.5f; }
		}

		internal Vector3 max {
			get { return transform.position + center + size * 0.5f; }
		}

		internal bool Overlaps(BoxCollider other) {
			Vector3 myMin = min, myMax = max, otherMin = other.min, otherMax = other.max;
			for (int i = 0; i < 3; i++) {
				if (myMin[i] >= otherMax[i] || otherMin[i] >= myMax[i]) {
					return false;
				}
			}
			return true;
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, float distance, int layerMask) {
			RaycastHit hit;
			return Raycast(ray, out hit, distance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			float nearest = float.PositiveInfinity;
			foreach (var box in Engine.components.OfType<BoxCollider>()) {
				if ((layerMask & 1 << box.gameObject.layer) == 0) {
					continue;
				}
				Vector3 min = box.min, max = box.max;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i];
					if (d == 0f) {
						if (o < min[i] || o > max[i]) {
							exit = -1f;
						}
						continue;
					}
					float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0f && enter <= exit && enter <= distance && enter < nearest) {
					nearest = enter;
				}
			}
			hitInfo = new RaycastHit { point = ray.origin + ray.direction * nearest };
			return nearest <= distance;
		}
	}
}
