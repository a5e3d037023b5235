// Stand-in for the product's server (it can't be had here): the data it keeps, in memory, saved
// whole to one data file by binary serialization after each write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace SimpleVCServer
{
    /// <summary>
    /// 服务器拒绝操作，Message为给用户的信息
    /// </summary>
    [Serializable]
    public class RefuseException : Exception
    {
        public RefuseException(string message) : base(message) { }
        protected RefuseException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// 帐号；Password为null时用users.txt中的口令
    /// </summary>
    [Serializable]
    public class UserAccount
    {
        public EnEMUser User;
        public string Password;
    }

    /// <summary>
    /// 一个方案的全部数据
    /// </summary>
    [Serializable]
    public class SolutionData
    {
        public DataContainerBaseData BaseData = new DataContainerBaseData();
        public DataContainerLesson Lesson = new DataContainerLesson();
        public DataContainerRuleGroup RuleGroup = new DataContainerRuleGroup();
        public DataContainerRuleValue RuleValue = new DataContainerRuleValue();
    }

    /// <summary>
    /// 服务器保存的全部数据。AutoId在全部数据中唯一
    /// </summary>
    [Serializable]
    public partial class DataStore
    {
        public long LastId;
        public List<UserAccount> Users = new List<UserAccount>();
        public List<EnEMUserInfoModifyRequest> InfoModifyRequests = new List<EnEMUserInfoModifyRequest>();
        /// <summary>
        /// 用户键 → (节 + "\n" + 键) → 值
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Configs = new Dictionary<string, Dictionary<string, string>>();
        public List<EnVCSolution> Solutions = new List<EnVCSolution>();
        public Dictionary<long, SolutionData> Data = new Dictionary<long, SolutionData>();
        /// <summary>
        /// 预览的临时键 → 方案Id
        /// </summary>
        public Dictionary<string, long> TempKeys = new Dictionary<string, long>();

        public long NewId() => ++LastId;

        public UserAccount FindUser(string loginId) => Users.Find(x => x.User.LoginId == loginId);

        public EnVCSolution FindSolution(long id) => Solutions.Find(x => x.AutoId == id);

        public SolutionData DataOf(long solutionId)
        {
            SolutionData d;
            if (!Data.TryGetValue(solutionId, out d)) throw new RefuseException("排课方案不存在");
            return d;
        }

        /// <summary>
        /// 各方案的数据依次取出
        /// </summary>
        public List<T> All<T>(Func<SolutionData, List<T>> list)
        {
            var rt = new List<T>();
            foreach (SolutionData d in Data.Values) rt.AddRange(list(d));
            return rt;
        }

        /// <summary>
        /// 经二进制序列化的深复制：存入与取出的都是副本，调用方（同一进程中也是）不共享服务器的对象
        /// </summary>
        public static T Copy<T>(T value)
        {
            if (value == null) return value;
            var f = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                f.Serialize(ms, value);
                ms.Position = 0;
                return (T)f.Deserialize(ms);
            }
        }
    }

    /// <summary>
    /// 数据及其文件与帐号文件；所有读写在同一锁内，写入后保存
    /// </summary>
    public class ServerData
    {
        private readonly string DataFile;
        private readonly DataStore Store;
        /// <summary>
        /// users.txt中的登录名 → 口令
        /// </summary>
        private readonly Dictionary<string, string> FilePasswords = new Dictionary<string, string>();

        public ServerData(string dataFile, string usersFile)
        {
            DataFile = dataFile;
            if (File.Exists(dataFile))
                using (var fs = File.OpenRead(dataFile))
                    Store = (DataStore)new BinaryFormatter().Deserialize(fs);
            else
                Store = new DataStore();
            LoadUsers(usersFile);
            Save();
        }

        /// <summary>
        /// 每行：登录名,口令,姓名[,单位]；文件中的姓名与单位为准
        /// </summary>
        private void LoadUsers(string usersFile)
        {
            foreach (string line in File.ReadAllLines(usersFile))
            {
                string[] f = line.Split(',');
                if (f.Length < 3 || f[0].Trim() == "") continue;
                string loginId = f[0].Trim();
                FilePasswords[loginId] = f[1].Trim();
                UserAccount acc = Store.FindUser(loginId);
                if (acc == null)
                {
                    acc = new UserAccount { User = new EnEMUser { AutoId = Store.NewId(), LoginId = loginId } };
                    Store.Users.Add(acc);
                }
                acc.User.Name = f[2].Trim();
                acc.User.CustomerName = f.Length > 3 ? f[3].Trim() : null;
            }
        }

        public string PasswordOf(UserAccount acc)
        {
            string pwd;
            return acc.Password ?? (FilePasswords.TryGetValue(acc.User.LoginId, out pwd) ? pwd : null);
        }

        private void Save()
        {
            string tmp = DataFile + ".tmp";
            using (var fs = File.Create(tmp))
                new BinaryFormatter().Serialize(fs, Store);
            if (File.Exists(DataFile)) File.Delete(DataFile);
            File.Move(tmp, DataFile);
        }

        /// <summary>
        /// 读取，返回副本
        /// </summary>
        public T Read<T>(Func<DataStore, T> read)
        {
            lock (this) return DataStore.Copy(read(Store));
        }

        /// <summary>
        /// 修改并保存，返回副本；RefuseException成为失败的结果（应在改动数据之前拒绝）
        /// </summary>
        public ValueText<T> Write<T>(Func<DataStore, ValueText<T>> write)
        {
            lock (this)
            {
                try
                {
                    ValueText<T> rt = write(Store);
                    Save();
                    return DataStore.Copy(rt);
                }
                catch (RefuseException e)
                {
                    return new ValueText<T>(default(T), e.Message);
                }
            }
        }

        /// <summary>
        /// 无结果的修改
        /// </summary>
        public ValueText<bool> Write(Action<DataStore> write)
        {
            return Write(s => { write(s); return new ValueText<bool>(true); });
        }
    }
}
