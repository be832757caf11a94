// Stand-in for the Unity engine's physics (Unity is not rebuilt): colliders are boxes, and only a
// CharacterController's Move meets them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal bool Overlaps(Collider other, Vector3 otherPosition)
        {
            Vector3 a = transform.position;
            Vector3 b = otherPosition;
            return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2
                && System.Math.Abs(a.z - b.z) < (size.z + other.size.z) / 2;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class ControllerColliderHit
    {
    }

    public class CharacterController : Collider
    {
        HashSet<Collider> inside = new HashSet<Collider>();

        /// <summary>
        /// Moves axis by axis; a solid collider in the way stops that axis and sends
        /// OnControllerColliderHit. Entering a trigger sends OnTriggerEnter to both sides.
        /// </summary>
        public void Move(Vector3 motion)
        {
            List<Collider> others = GameObject.all.Where(g => g.live && g.activeInHierarchy && g != gameObject)
                .SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList();
            Vector3 position = transform.position;
            foreach (Vector3 axisMotion in new[] { new Vector3(motion.x, 0, 0), new Vector3(0, motion.y, 0), new Vector3(0, 0, motion.z) })
            {
                if (axisMotion == Vector3.zero)
                {
                    continue;
                }
                Collider wall = others.FirstOrDefault(c => !c.isTrigger && c.Overlaps(this, position + axisMotion));
                if (wall == null)
                {
                    position = position + axisMotion;
                }
                else
                {
                    // The hit carries no data here; Unity's gives the collider, point and normal.
                    gameObject.SendToAll("OnControllerColliderHit", new ControllerColliderHit());
                }
            }
            transform.position = position;

            var nowInside = new HashSet<Collider>(others.Where(c => c.isTrigger && c.Overlaps(this, position)));
            foreach (Collider trigger in nowInside.Where(c => !inside.Contains(c)).ToList())
            {
                trigger.gameObject.SendToAll("OnTriggerEnter", this);
                gameObject.SendToAll("OnTriggerEnter", trigger);
            }
            // Leaving a trigger only drops it from this set; Unity would send OnTriggerExit, which
            // no object gets here.
            inside = nowInside;
        }
    }
}
