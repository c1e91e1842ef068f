using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;

namespace Конфигуратор_FB
{
    /// <summary>
    /// Saves public static fields as a name/value 2-D array in SOAP format. Every field value must
    /// be serializable.
    /// </summary>
    public static class SerializeStatic
    {
        ///<summary>Записывает публичные статические параметры класса в файл</summary>
        ///<param name="static_class">Класс, из которого будут сериализованы данные</param>
        ///<param name="filename">Имя файла для сериализации</param>
        ///<return>Результат выполнения операци - true - успешно, false - ошибка</return>
        public static bool Save(Type static_class, string filename)
        {
            try
            {
                //получаем массив открытых статических полей данного класса
                FieldInfo[] fields = static_class.GetFields(BindingFlags.Public | BindingFlags.Static);
                //создаем новый массив
                object[,] dump = new object[fields.Length, 2];
                //копируем в массив имена и значения полей
                int i = 0;
		        foreach (FieldInfo field in fields)
		        {
			        dump[i, 0] = field.Name;
			        // GetValue(null) reads the static field; no instance is needed.
			        dump[i, 1] = field.GetValue(null);
			        i++;
		        }

                //открываем поток для записи
                Stream stream = File.Open(filename, FileMode.Create);
                //создаем SOAP-сериализатор
                SoapFormatter formatter = new SoapFormatter();
                //копируем значения; поток закрывается и при ошибке
                using (stream)
                    formatter.Serialize(stream, dump);
                // Any exception yields false. FileMode.Create has already truncated the file, so a
                // failed save can leave it empty or partial.
                return true;
            }
            catch
            {
            return false;
            }
        }

        ///<summary>Загружает данные в публичные статические параметры класса из файла</summary>
        ///<param name="static_class">Класс, куда будут загруженыв данные</param>
        ///<param name="filename">Имя файла, из которого будут загружаться данные</param>
        ///<return>Результат выполнения операци - true - успешно, false - ошибка</return>
        public static bool Load(Type static_class, string filename)
        {
            try
            {
                //получаем массив открытых статических полей данного класса
                FieldInfo[] fields = static_class.GetFields(BindingFlags.Public | BindingFlags.Static);
                
                //открываем поток для чтения
                object[,] dump;
                // A missing file, or content that is not an object[,], ends in the catch and
                // returns false.
                Stream stream = File.Open(filename, FileMode.Open);
                //создаем SOAP-сериализатор				
                SoapFormatter formatter = new SoapFormatter();
                //копируем значения; поток закрывается и при ошибке
                using (stream)
                    dump = (formatter.Deserialize(stream)) as object[,];
               
                //проверяем количество полей
                if (dump.GetLength(0) != fields.Length)
                    return false;
                //проходим по массиву значений
              
                int i = 0;
                // Entries are paired by position and then checked by name. GetFields must
                // therefore return fields in the same order as when the file was saved.
                foreach (FieldInfo field in fields)
                {
                  //устанавливаем значения в класс                  
                    if (field.Name == dump[i, 0] as string && dump[i, 1] != null)
                    {
                        // A type mismatch throws here and returns false, but fields set earlier
                        // keep their loaded values.
                        field.SetValue(null, dump[i, 1]);
                    }
                    i++;
                }               
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
