// Until issue 8 brings AyoGameConfig into the build, this keeps its namespace, which AICommand
// names in a using directive. Issue 8 deletes this file.
namespace fenlaro.ayo.config
{
}
