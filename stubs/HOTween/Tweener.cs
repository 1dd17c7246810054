// Stand-in for HOTween (Tweener): moves named fields or properties of one target from their values to the end values.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Core.Easing;

namespace Holoville.HOTween
{
	public class Tweener : TweenComponent
	{
		class PropTween
		{
			public TweenParms.PropParm parm;
			public PropertyInfo property;
			public FieldInfo field;
			public Type type;
			// Values as numbers: a float, x y (z), r g b a, or a rotation's Euler angles.
			public float[] start;
			public float[] change;
		}

		readonly object target;
		readonly float mDuration;
		readonly EaseType easeType;
		readonly List<PropTween> props = new List<PropTween>();
		int incrementedLoops;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			mDuration = duration;
			easeType = parms.easeType;
			loops = parms.loops;
			loopType = parms.loopType;
			delay = parms.delay;
			onUpdate = parms.onUpdate;
			onComplete = parms.onComplete;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (TweenParms.PropParm parm in parms.props)
			{
				PropTween p = new PropTween { parm = parm };
				p.property = target.GetType().GetProperty(parm.name, flags);
				if (p.property == null) p.field = target.GetType().GetField(parm.name, flags);
				if (p.property == null && p.field == null)
				{
					throw new ArgumentException("HOTween: " + target.GetType().Name + " has no property or field " + parm.name);
				}
				p.type = p.property != null ? p.property.PropertyType : p.field.FieldType;
				props.Add(p);
			}
		}

		public override float duration
		{
			get { return mDuration; }
		}

		// A destroyed engine object is no longer tweened.
		internal override bool TargetLost
		{
			get { UnityEngine.Object o = target as UnityEngine.Object; return (object)o != null && o == null; }
		}

		protected override void Startup()
		{
			incrementedLoops = 0;
			foreach (PropTween p in props)
			{
				p.start = ToNumbers(Get(p), p.type);
				float[] end = ToNumbers(p.parm.endValue, p.type);
				p.change = new float[end.Length];
				for (int i = 0; i < end.Length; i++)
				{
					p.change[i] = p.parm.isRelative ? end[i] : end[i] - p.start[i];
				}
			}
		}

		protected override void Render(int loop, float t)
		{
			if (loopType == LoopType.Incremental)
			{
				// Each new loop starts where the last one ended.
				for (; incrementedLoops < loop; incrementedLoops++)
				{
					foreach (PropTween p in props)
					{
						for (int i = 0; i < p.start.Length; i++) p.start[i] += p.change[i];
					}
				}
			}
			else if (loopType == LoopType.Yoyo && loop % 2 == 1)
			{
				t = 1f - t;
			}
			float k = EaseCurves.Evaluate(easeType, t);
			foreach (PropTween p in props)
			{
				float[] v = new float[p.start.Length];
				for (int i = 0; i < v.Length; i++) v[i] = p.start[i] + p.change[i] * k;
				Set(p, FromNumbers(v, p.type));
			}
		}

		object Get(PropTween p)
		{
			return p.property != null ? p.property.GetValue(target, null) : p.field.GetValue(target);
		}

		void Set(PropTween p, object value)
		{
			if (p.property != null) p.property.SetValue(target, value, null);
			else p.field.SetValue(target, value);
		}

		static float[] ToNumbers(object value, Type type)
		{
			if (type == typeof(float) || type == typeof(int) || type == typeof(double))
				return new float[] { Convert.ToSingle(value) };
			if (value is Vector2)
			{
				Vector2 v2 = (Vector2)value;
				return new float[] { v2.x, v2.y };
			}
			if (value is Vector3)
			{
				Vector3 v3 = (Vector3)value;
				return new float[] { v3.x, v3.y, v3.z };
			}
			if (value is Color)
			{
				Color c = (Color)value;
				return new float[] { c.r, c.g, c.b, c.a };
			}
			if (value is Quaternion)
			{
				Vector3 e = ((Quaternion)value).eulerAngles;
				return new float[] { e.x, e.y, e.z };
			}
			// Only floats, ints, doubles, Vector2, Vector3, colours and rotations are tweened in
			// this stub; any other type throws, while HOTween itself has plugins for further types
			// such as Vector4 and string.
			throw new ArgumentException("HOTween: can't tween a " + type.Name + " with " + value);
		}

		static object FromNumbers(float[] v, Type type)
		{
			if (type == typeof(float)) return v[0];
			if (type == typeof(int)) return Mathf.RoundToInt(v[0]);
			if (type == typeof(double)) return (double)v[0];
			if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
			if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
			if (type == typeof(Color)) return new Color(v[0], v[1], v[2], v[3]);
			return Quaternion.Euler(v[0], v[1], v[2]);
		}
	}
}
