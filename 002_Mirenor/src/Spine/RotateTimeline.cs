/*
 * Animates one bone's rotation from keyframes stored as time/angle pairs. Apply finds the pair
 * around the given time by binary search and eases between the keys through the base curve. It
 * then moves the bone toward the setup-relative target by alpha, wrapping every angle difference
 * into [-180, 180] so the rotation takes the short way round.
 */
namespace Spine {
	
	/// <summary>
	/// Changes a bone's local {@link Bone#rotation}.
	/// </summary>
	public class RotateTimeline : CurveTimeline {
  protected const int PREV_FRAME_TIME = -2;
  protected const int FRAME_VALUE = 1;
		internal int boneIndex;
		internal float[] frames;
		
		public RotateTimeline(int frameCount)
			: base(frameCount) {
			// Two floats per frame: frames[2i] is the time and frames[2i+1] the angle.
			frames = new float[frameCount << 1];
		}

		public int BoneIndex
		{ get { return boneIndex; } set { boneIndex = value; } }
		
		public float[] Frames
		{ get { return frames; } set { frames = value; } }


		/// <param name="frameIndex">Between 0 and <code>frameCount</code>, inclusive.</param>
		public void SetFrame (int frameIndex, float time, float angle) {
			frameIndex <<= 1;
			frames[frameIndex] = time;
			frames[frameIndex + 1] = angle;
		}
		
		override public void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha) {
			float[] frames = this.frames;
			if (time < frames[0]) return; // Time is before first frame.
			
			Bone bone = skeleton.bones.Items[boneIndex];
			
			float r2;
			if (time >= frames[frames.Length - 2]) { // Time is after last frame.
				// The target is setup rotation plus the last key angle, and the difference is
				// wrapped; for example 350 becomes -10 before alpha scales it.
				r2 = bone.data.rotation + frames[frames.Length - 1] - bone.rotation;
				while (r2 > 180) r2 -= 360;
				while (r2 < -180) r2 += 360;
				bone.rotation += r2 * alpha;
				return;
			}
			
			// Interpolate between the last frame and the current frame.
			int frameIndex = Animation.binarySearch(frames, time, 2);
			// frameIndex points at a frame time, so frameIndex-1 is the previous frame's angle and
			// frameIndex-2 its time.
			float prevFrameValue = frames[frameIndex - 1];
			float frameTime = frames[frameIndex];
			// For example, with previous time 1, frame time 2 and time 1.25: 1 - (1.25-2)/(1-2) =
			// 1 - 0.75 = 0.25.
			float percent = 1 - (time - frameTime) / (frames[frameIndex + PREV_FRAME_TIME] - frameTime);
			// (frameIndex>>1)-1 is the previous frame's number, which selects its curve segment;
			// percent is clamped to [0,1] first.
			percent = GetCurvePercent((frameIndex >> 1) - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));
			
			// The key-to-key delta is wrapped before interpolating, so 170 to -170 turns through
			// 20 degrees, not 340.
			r2 = frames[frameIndex + FRAME_VALUE] - prevFrameValue;
			while (r2 > 180) r2 -= 360;
			while (r2 < -180) r2 += 360;
			r2 = bone.data.rotation + (prevFrameValue + r2 * percent) - bone.rotation;
			while (r2 > 180) r2 -= 360;
			while (r2 < -180) r2 += 360;
			bone.rotation += r2 * alpha;
		}
	}
}
