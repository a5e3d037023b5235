/*
 * Models the teaching load to be scheduled: how many lessons a grade takes in each course, which
 * classes, teachers and classrooms share each lesson, each single lesson act and its time, and the
 * lessons a grade must hold at a fixed time. EnVCSquadLesson keeps its ids in fixed numbered
 * slots, where 0 means an empty slot. The list setters fill these slots in order through Slots,
 * and the Each… methods read them back through NonZero, skipping zeros. HasSquad and IsCombinaLsn
 * are both derived from EachSquadId, so any change to the Squad slots changes them at once.
 */
using System;
using System.Collections.Generic;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 年级课程：一个年级每周某课程的课节数与连堂数（2*DblLessonActCount不超过LessonActCount）
    /// </summary>
    [Serializable]
    public class EnVCGradeLesson : ISlnEntity
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long GradeId { get; set; }
        public long CourseId { get; set; }
        public int LessonActCount { get; set; }
        public int DblLessonActCount { get; set; }
    }

    /// <summary>
    /// 班级课务。GradeLessonId为0的是特殊（公共）课；各编号的班级、教师、教室未用时为0
    /// </summary>
    [Serializable]
    public class EnVCSquadLesson : ISlnEntity
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long GradeLessonId { get; set; }
        public long CourseId { get; set; }
        public LessonKind LessonKind { get; set; }
        public int LessonActCount { get; set; }
        public int DblLessonActCount { get; set; }
        public string Remark { get; set; }

        public long Squad1Id { get; set; }
        public long Squad2Id { get; set; }
        public long Squad3Id { get; set; }
        public long Squad4Id { get; set; }
        public long Squad5Id { get; set; }
        public long Squad6Id { get; set; }

        public long Teacher1Id { get; set; }
        public long Teacher2Id { get; set; }
        public long Teacher3Id { get; set; }
        public long Teacher4Id { get; set; }

        public long Classroom1Id { get; set; }
        public long Classroom2Id { get; set; }
        public long Classroom3Id { get; set; }
        public long Classroom4Id { get; set; }

        /// <summary>
        /// 依次填入Squad1Id..Squad6Id，其余为0
        /// </summary>
        public IList<long> SquadIdList
        {
            set
            {
                // Slots always returns six entries, so a shorter list also clears the later slots:
                // setting [5, 8] gives Squad1Id=5, Squad2Id=8 and Squad3Id..Squad6Id=0, and a null
                // list clears all six.
                long[] ids = Slots(value, 6);
                Squad1Id = ids[0]; Squad2Id = ids[1]; Squad3Id = ids[2];
                Squad4Id = ids[3]; Squad5Id = ids[4]; Squad6Id = ids[5];
            }
        }

        public IList<long> TeacherIdList
        {
            set
            {
                long[] ids = Slots(value, 4);
                Teacher1Id = ids[0]; Teacher2Id = ids[1]; Teacher3Id = ids[2]; Teacher4Id = ids[3];
            }
        }

        public IList<long> ClassroomIdList
        {
            set
            {
                long[] ids = Slots(value, 4);
                Classroom1Id = ids[0]; Classroom2Id = ids[1]; Classroom3Id = ids[2]; Classroom4Id = ids[3];
            }
        }

        /// <summary>
        /// 超出size个的id不保存
        /// </summary>
        private static long[] Slots(IList<long> values, int size)
        {
            // A new array starts all zero, so a null or short input leaves the trailing slots at
            // 0; values after the first size are dropped, e.g. seven ids with size 6 keep only the
            // first six.
            long[] ids = new long[size];
            if (values != null)
                for (int i = 0; i < values.Count && i < size; i++)
                    ids[i] = values[i];
            return ids;
        }

        /// <summary>
        /// The params array is built when the caller calls NonZero, so the property values are
        /// taken at that moment; enumeration is lazy, but later slot changes are not seen by an
        /// enumerable already obtained.
        /// </summary>
        private static IEnumerable<long> NonZero(params long[] ids)
        {
            foreach (long id in ids)
                if (id != 0) yield return id;
        }

        /// <summary>
        /// 非0的班级Id
        /// </summary>
        public IEnumerable<long> EachSquadId()
        {
            // Zeros are skipped wherever they sit, not only at the end, and the remaining ids keep
            // slot order, e.g. slots 3,0,7,0,0,0 yield 3 then 7.
            return NonZero(Squad1Id, Squad2Id, Squad3Id, Squad4Id, Squad5Id, Squad6Id);
        }

        public IEnumerable<long> EachTeacherId()
        {
            return NonZero(Teacher1Id, Teacher2Id, Teacher3Id, Teacher4Id);
        }

        public IEnumerable<long> EachClassroomId()
        {
            return NonZero(Classroom1Id, Classroom2Id, Classroom3Id, Classroom4Id);
        }

        /// <summary>
        /// Stops at the first non-zero slot instead of counting them all.
        /// </summary>
        public bool HasSquad => EachSquadId().GetEnumerator().MoveNext();

        /// <summary>
        /// 合班课：多于一个班级
        /// </summary>
        public bool IsCombinaLsn
        {
            get
            {
                // Every non-zero slot is counted, including repeats: Squad1Id=5 and Squad2Id=5
                // give 2, so the lesson counts as combined.
                int count = 0;
                foreach (long id in EachSquadId()) count++;
                return count > 1;
            }
        }
    }

    /// <summary>
    /// 课时活动：班级课务的一次（连堂时占TimeValue及其下一节）。TimeValue为0时未排
    /// </summary>
    [Serializable]
    public class EnVCLessonAct : ISlnEntity
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long SquadLessonId { get; set; }
        public int TimeValue { get; set; }
        public bool IsLocked { get; set; }
        public bool IsDblLessonAct { get; set; }
    }

    /// <summary>
    /// 年级固定课时：年级课程在某时间固定上课
    /// </summary>
    [Serializable]
    public class EnVCGradeFixedLsnAct : ISlnEntity
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long GradeLessonId { get; set; }
        public int TimeValue { get; set; }
        public bool IsDblLessonAct { get; set; }
        /// <summary>
        /// Built anew from TimeValue on every read, so it always matches the current TimeValue.
        /// </summary>
        public VcTime Time => new VcTime(TimeValue);
    }
}
