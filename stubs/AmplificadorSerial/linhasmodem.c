/* Substituto das linhas de controle (DTR, RTS, CTS...) de uma porta serial de verdade, para o
 * pseudoterminal do amplificador simulado. Ao abrir uma porta, o SerialPort do Mono 6.8 lê essas
 * linhas (ioctl TIOCMGET) e falha se o terminal não as tem, como um pseudoterminal. Carregada com
 * LD_PRELOAD, esta biblioteca responde, só nesse caso, que nenhuma linha está ativa; as portas de
 * verdade não passam por aqui. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long pedido, ...)
{
    static int (*ioctl_original)(int, unsigned long, ...);
    va_list argumentos;
    void *argumento;
    int retorno;

    va_start(argumentos, pedido);
    argumento = va_arg(argumentos, void *);
    va_end(argumentos);
    if (!ioctl_original)
        ioctl_original = dlsym(RTLD_NEXT, "ioctl");
    retorno = ioctl_original(fd, pedido, argumento);
    if (retorno == -1 && errno == ENOTTY && pedido == TIOCMGET)
    {
        *(int *)argumento = 0;
        retorno = 0;
    }
    return retorno;
}
