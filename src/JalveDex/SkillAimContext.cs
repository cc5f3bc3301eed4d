/*
 * Carries a validated aim ray and an optional view ray for a skill, with fallbacks so that bad
 * input yields defaults instead of NaN, infinite or near-zero directions. The constructors check
 * and normalize their inputs once. TrySanitize and TryGetViewRay check the public fields again,
 * because callers can overwrite them. ApplyTo and GetTransformBasis turn the aim into a forward
 * vector and a yaw-only rotation through TryGetForward and TryGetFlatRotation. Where a check
 * fails, they leave the caller's values as they were.
 */
using UnityEngine;


namespace JalveDex
{
    public struct SkillAimContext
    {
        /// <summary>
        /// Threshold on squared length; for example, (0,0,0.0005) has sqrMagnitude 2.5e-7 and is
        /// rejected as a direction.
        /// </summary>
        private const float DirectionEpsilon = 1e-6f;

        public bool IsValid;
        public bool HasView;
        public Vector3 AimOrigin;
        public Vector3 AimDirection;
        public Vector3 ViewOrigin;
        public Vector3 ViewDirection;

        public SkillAimContext(Vector3 aimOrigin, Vector3 aimDirection)
            : this(aimOrigin, aimDirection, aimOrigin, aimDirection, false)
        {
        }

        public SkillAimContext(Vector3 aimOrigin, Vector3 aimDirection, Vector3 viewOrigin, Vector3 viewDirection)
            : this(aimOrigin, aimDirection, viewOrigin, viewDirection, true)
        {
        }

        private SkillAimContext(Vector3 aimOrigin, Vector3 aimDirection, Vector3 viewOrigin, Vector3 viewDirection, bool hasView)
        {
            // The initial value only satisfies definite assignment, since the && short-circuit may
            // skip TryNormalize.
            Vector3 normalizedAimDirection = Vector3.forward;
            IsValid = IsFinite(aimOrigin) && TryNormalize(aimDirection, out normalizedAimDirection);
            // A failed aim falls back to origin zero and direction (0,0,1); for example,
            // aimDirection (0,0,0) gives IsValid false.
            AimOrigin = IsValid ? aimOrigin : Vector3.zero;
            AimDirection = IsValid ? normalizedAimDirection : Vector3.forward;

            Vector3 normalizedViewDirection = Vector3.forward;
            // The view is kept only when the aim is valid, a view was supplied and it passes the
            // same checks; otherwise it mirrors the aim ray.
            HasView = IsValid && hasView && IsFinite(viewOrigin) && TryNormalize(viewDirection, out normalizedViewDirection);
            ViewOrigin = HasView ? viewOrigin : AimOrigin;
            ViewDirection = HasView ? normalizedViewDirection : AimDirection;
        }

        /// <summary>
        /// This is the default value rather than the private constructor, so IsValid is false and
        /// AimDirection is (0,0,0) rather than forward.
        /// </summary>
        public static SkillAimContext Invalid => default;

        public static SkillAimContext FromTargetableObj(TargetableObj obj, bool preferCamera)
        {
            if (obj == null) return Invalid;
            // Builds an aim-only context from the object's position and facing.
            return new SkillAimContext(obj.transform.position, obj.transform.forward);
        }

        public SkillAimContext OrFrom(TargetableObj obj, bool preferCamera)
        {
            // Keeps this context when it is valid; otherwise it derives a new one from obj.
            return IsValid ? this : FromTargetableObj(obj, preferCamera);
        }

        public bool TrySanitize(out SkillAimContext sanitized)
        {
            sanitized = Invalid;
            // Checks the fields again because they are public and may have changed after
            // construction.
            if (!IsFinite(AimOrigin) || !TryNormalize(AimDirection, out Vector3 normalizedAimDirection)) return false;

            Vector3 normalizedViewDirection = Vector3.forward;
            bool hasValidView = HasView && IsFinite(ViewOrigin) && TryNormalize(ViewDirection, out normalizedViewDirection);
            sanitized = hasValidView
                ? new SkillAimContext(AimOrigin, normalizedAimDirection, ViewOrigin, normalizedViewDirection)
                : new SkillAimContext(AimOrigin, normalizedAimDirection);
            return true;
        }

        public bool TryGetViewRay(out Vector3 origin, out Vector3 direction)
        {
            origin = Vector3.zero;
            direction = Vector3.forward;
            if (!IsValid || !HasView) return false;
            if (!IsFinite(ViewOrigin) || !TryNormalize(ViewDirection, out Vector3 normalizedViewDirection)) return false;

            origin = ViewOrigin;
            direction = normalizedViewDirection;
            return true;
        }

        public void ApplyTo(ref Vector3 forward, ref Vector3 right, ref Quaternion rotation)
        {
            if (!TryGetForward(out Vector3 normalizedForward)) return;
            forward = normalizedForward;
            // Forward is applied even when no flat rotation exists; for example, aiming straight
            // up (0,1,0) sets forward to up but leaves rotation and right as they were passed in.
            if (!TryGetFlatRotation(rotation, out Quaternion normalizedRotation)) return;
            rotation = normalizedRotation;
            right = normalizedRotation * Vector3.right;
        }

        public void GetTransformBasis(Transform transform, out Vector3 forward, out Vector3 right, out Quaternion rotation)
        {
            forward = transform.forward;
            right = transform.right;
            rotation = transform.rotation;
            ApplyTo(ref forward, ref right, ref rotation);
        }

        public bool TryGetForward(out Vector3 forward)
        {
            if (!IsValid || AimDirection.sqrMagnitude <= DirectionEpsilon)
            {
                forward = Vector3.forward;
                return false;
            }

            // AimDirection is normalized again because the public field may hold a vector of any
            // length.
            forward = AimDirection.normalized;
            return true;
        }

        public bool TryGetFlatRotation(Quaternion fallbackRotation, out Quaternion rotation)
        {
            if (TryGetForward(out Vector3 forward))
            {
                // Drops the vertical part to get a yaw-only rotation; for example, forward
                // (0.6,0.8,0) becomes (0.6,0,0) and looks along +x.
                Vector3 flatDirection = new Vector3(forward.x, 0f, forward.z);
                if (flatDirection.sqrMagnitude > DirectionEpsilon)
                {
                    rotation = Quaternion.LookRotation(flatDirection.normalized, Vector3.up);
                    return true;
                }
            }

            rotation = fallbackRotation;
            return false;
        }

        private static bool TryNormalize(Vector3 direction, out Vector3 normalized)
        {
            if (!IsFinite(direction) || direction.sqrMagnitude <= DirectionEpsilon)
            {
                normalized = Vector3.forward;
                return false;
            }

            normalized = direction.normalized;
            return true;
        }

        private static bool IsFinite(Vector3 value)
        {
            return IsFinite(value.x) && IsFinite(value.y) && IsFinite(value.z);
        }

        private static bool IsFinite(float value)
        {
            // Rejects NaN and both infinities.
            return !float.IsNaN(value) && !float.IsInfinity(value);
        }
    }
}
