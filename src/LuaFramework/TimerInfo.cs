/*
 * Holds per-timer state: a tick count, stop and delete flags, and the target object and class name
 * given at construction.
 */
using UnityEngine;
using System;

namespace LuaFramework {
    public class TimerInfo {
        public long tick;
        public bool stop = false;
		public bool delete = false;
		public UnityEngine.Object target;
		public string className;
		public TimerInfo(string className, UnityEngine.Object target) {
			this.className = className;
			this.target = target;
			this.delete = false;
		}
		
    }
}
